// Stand-in for Chronos (namespace Chronos): a Timeline component keeps its own clock, advanced by
// Time.deltaTime in its Update (so it pauses while disabled or inactive, and stops when destroyed),
// and fires each planned occurrence once that clock has passed the occurrence's time.
using System.Collections.Generic;
using UnityEngine;

namespace Chronos
{
    public delegate void ForwardAction();

    public class Occurrence
    {
        internal float time;
        internal long order;
        internal ForwardAction action;
    }

    public class Timeline : MonoBehaviour
    {
        private float localTime;
        private long nextOrder;
        private readonly List<Occurrence> planned = new List<Occurrence>();

        public Occurrence Plan(float delay, ForwardAction action)
        {
            Occurrence oc = new Occurrence { time = localTime + delay, order = nextOrder++, action = action };
            planned.Add(oc);
            return oc;
        }

        public void Cancel(Occurrence occurrence)
        {
            if (occurrence != null)
            {
                planned.Remove(occurrence);
            }
        }

        private void Update()
        {
            localTime += Time.deltaTime;
            // Occurrences planned by a callback wait for the next frame.
            long lastOrder = nextOrder;
            while (true)
            {
                Occurrence due = null;
                foreach (Occurrence oc in planned)
                {
                    if (oc.order < lastOrder && oc.time <= localTime &&
                        (due == null || oc.time < due.time || (oc.time == due.time && oc.order < due.order)))
                    {
                        due = oc;
                    }
                }
                if (due == null)
                {
                    break;
                }
                planned.Remove(due);
                if (due.action != null)
                {
                    due.action();
                }
                if (this == null || !isActiveAndEnabled)
                {
                    break;
                }
            }
        }
    }
}
