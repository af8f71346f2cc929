using System.Collections.Generic;

namespace UltimatePooling
{
    /// <summary>
    /// 所有活着的可排序对象 Every SortLiveUtil that is live and in sort (SortLiveUtil adds and removes
    /// itself); V_GameingMainService sorts it by y every frame to set the sorting order.
    /// </summary>
    public static class PoolUtil
    {
        public static List<SortLiveUtil> allLiveList = new List<SortLiveUtil>();
    }
}
