/*
 * Trigger zone that starts the delayed cheer on each listed NPC when a collider entering from
 * another root hierarchy has GoalColliderRider in its name. Start deactivates the object, so it
 * does nothing until it is re-activated.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPCCheerPoint : MonoBehaviour
{
    public List<NPC> cheerNpcList;

    private void Start()
    {
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.root != transform.root && other.name.Contains("GoalColliderRider"))
        {
            for (int i = 0; i < cheerNpcList.Count; i++)
            {
                StartCoroutine(cheerNpcList[i].DelayCheerAnimation());
            }
        }
    }
}
