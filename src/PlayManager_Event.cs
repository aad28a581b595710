/*
 * Runs timed events on pillars: Awake finds every Pillar_Control and loads the event prefabs, then
 * Start waits ten seconds of play time and repeatedly picks a random pillar, placing a random
 * event on it only when that pillar is inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Util;

public class PlayManager_Event : MonoBehaviour
{
	public GameObject go_EventContainer;
	public Pillar_Control[] cs_PillarArray;
	public GameObject[] go_EventArray;

	void Awake()
	{
		go_EventContainer = new GameObject();
		go_EventContainer.name = "eventContainer";

		cs_PillarArray = FindObjectsOfType<Pillar_Control>();
		go_EventArray = Resources.LoadAll<GameObject>(Lib.Dir.s_event);
	}

	IEnumerator Start()
	{
		yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(10));

		while (true)
		{
			var cs_TargetPillar = cs_PillarArray[Random.Range(0, cs_PillarArray.Length)];
			if (!cs_TargetPillar.b_isActive)
			{
				var cs_Event = CreateObject.CS_Event(
					go_EventArray[Random.Range(0, go_EventArray.Length)], cs_TargetPillar);

				// The next event is not placed until this one clears b_isActive and the cooldown
				// has passed.
				yield return new WaitWhile(() => cs_Event.b_isActive);
				yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(Lib.Bal.f_eventCoolTime));
			}
		}
	}
}
