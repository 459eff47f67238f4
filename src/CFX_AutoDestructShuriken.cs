/*
 * Every half second, checks whether the particle system, children included, has finished, then
 * deactivates or destroys its object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
		public bool OnlyDeactivate;

		void Start()
		{
				StartCoroutine("CheckIfAlive");
		}

		IEnumerator CheckIfAlive ()
		{
				while(true) {
						yield return new WaitForSeconds(0.5f);
						if(!particleSystem.IsAlive(true)) {
								if(OnlyDeactivate) {
						gameObject.SetActive(false);
								}else {
										Destroy(gameObject);
								}
								// Stops polling after the first removal.
								break;
						}
				}
		}
}
