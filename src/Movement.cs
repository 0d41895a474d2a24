/*
 * Moves an object forward while its path is clear. It casts three 8-unit rays along its forward
 * direction from points shifted -0.4, 0 and +0.4 on the world z axis. Any hit blocks movement. A
 * "Collider"-tagged hit calls notcondition(false) on the Main Camera's Taffic, a "destroy"-tagged
 * hit removes the object, and entering any trigger removes it too.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
		private RaycastHit raycast;
		private GameObject mainCamera;
		private Taffic taffic;
		private bool control;

		private void Start()
		{
				mainCamera = GameObject.Find("Main Camera");
		}

		private void Update()
		{
				// Taffic is looked up every frame, and the calls below need the Main Camera to
				// carry one.
				taffic = mainCamera.GetComponent<Taffic>();
				Vector3 forward = transform.TransformDirection(Vector3.forward);
				control = true;

				if (Physics.Raycast(transform.position + new Vector3(0f, 0f, 0.4f), forward, out raycast, 8f))
				{
						control = false;
						if (raycast.collider.tag == "Collider")
						{
								Debug.DrawLine(transform.position + new Vector3(0f, 0f, 0.4f), raycast.point, Color.red);
								taffic.notcondition(false);
						}

						if (raycast.collider.tag == "destroy")
						{
								Destroy(transform.gameObject);
						}
				}

				if (Physics.Raycast(transform.position + new Vector3(0f, 0f, 0f), forward, out raycast, 8f))
				{
						control = false;
						if (raycast.collider.tag == "Collider")
						{
								Debug.DrawLine(transform.position + new Vector3(0f, 0f, 0f), raycast.point, Color.red);
								taffic.notcondition(false);
						}

						if (raycast.collider.tag == "destroy")
						{
								Destroy(transform.gameObject);
						}
				}

				if (Physics.Raycast(transform.position + new Vector3(0f, 0f, -0.4f), forward, out raycast, 8f))
				{
						control = false;
						if (raycast.collider.tag == "Collider")
						{
								Debug.DrawLine(transform.position + new Vector3(0f, 0f, -0.4f), raycast.point, Color.red);
								taffic.notcondition(false);
						}

						if (raycast.collider.tag == "destroy")
						{
								Destroy(transform.gameObject);
						}
				}
				else if (control)
				{
						// This is reached only when the third ray misses and control is still
						// true, so all three rays missed. The object then steps 0.1 units along
						// its own z axis each frame.
						taffic.notcondition(true);
						transform.Translate(0f, 0f, 0.1f);
				}
		}

		private void OnTriggerEnter(Collider c)
		{
				Debug.Log("Enter" + c.gameObject.name);
				Destroy(transform.gameObject);
		}
}
