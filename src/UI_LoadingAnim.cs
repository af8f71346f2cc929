/*
 * Cycles a sprite through m_SpriteDatas, switching frame every 0.08 seconds of frame time and
 * wrapping back to the first sprite after the last.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_LoadingAnim : MonoBehaviour
{
	public UI2DSprite mySprite;

	public List<Sprite> m_SpriteDatas;

	private float skipTime;

	private int curIdx;

	void Update ()
	{
		skipTime -= Time.deltaTime;
		
		if(skipTime <= 0){
			skipTime = 0.08f;
			
			if(curIdx == m_SpriteDatas.Count){
				curIdx = 0;
			}
			
			mySprite.nextSprite = m_SpriteDatas[curIdx];


			curIdx++;
		}
	}
}
