/*
 * Each frame, a chase camera follows the skater. It turns MainCamera's yaw a tenth of the way
 * toward a heading chosen from the skater's state, eases pitch between 5 and 35 degrees, then
 * places the camera behind and above the skater along the yaw it just applied. Awake fetches
 * skater from this object and uniswf from subcam. Start then sets distance and height, so the
 * constructor values do not reach Update.
 */
using System;
using UnityEngine;

[Serializable]
public class skaterCamera : MonoBehaviour
{
    /// <summary>
    /// Holds the goal heading only while Update computes it; afterwards it holds the yaw actually
    /// applied, which positioning and later frames reuse.
    /// </summary>
    public float TargetYaw;
	
	public float TargetPitch;
	
	public float CameraYaw;
	
	public float CameraPitch;

	public float gap;

	public float PitchStep;

	public float distanceRatio;
	
	public float addHeight;
	
	public GameObject MainCamera;
	
	public GameObject subcam;

	public skater skaterval;
	
	public uniswf uniswfval;

	public skaterCamera()
	{
		distanceRatio = 1.5f;
		addHeight = 0.3f;
	}
	
	public void Awake()
	{
		skaterval = GetComponent<skater>();
		uniswfval = subcam.GetComponent<uniswf>();
	}
	
	public void Start()
	{
		// With ajustTop at 0 this gives 1.3 back and 0.25 up.
		distanceRatio = 1.3f + ShopScreen.ajustTop / 140;
		addHeight = 0.25f + ShopScreen.ajustTop / 280;
	}
	
	public void Update()
	{
		// During ollie or POS_NO the yaw is left alone and TargetYaw keeps last frame's value.
		if (skaterval.flgPos != skaterval.POS_OLLIE && skaterval.flgPos != skaterval.POS_NO)
		{
			CameraYaw = MainCamera.transform.rotation.eulerAngles.y;
			// On a rail the camera snaps to a compass heading from the first velocity axis
			// reaching 3 in magnitude, x before z. Below that, TargetYaw keeps its previous value.
			if (skaterval.flgPos == skaterval.POS_RAIL)
			{
				if (skaterval.Skater.GetComponent<Rigidbody>().velocity.x >= 3)
				{
					TargetYaw = 90;
				}
				else
				{
					if (skaterval.Skater.GetComponent<Rigidbody>().velocity.x <= -3)
					{
						TargetYaw = 270;
					}
					else
					{
						if (skaterval.Skater.GetComponent<Rigidbody>().velocity.z >= 3)
						{
							TargetYaw = 0;
						}
						else
						{
							if (skaterval.Skater.GetComponent<Rigidbody>().velocity.z <= -3)
							{
								TargetYaw = 180;
							}
						}
					}
				}
			}
			else
			{
				// The skater's heading plus 180, taken below 360 so one ±36 step below finds the
				// short way; above forward speed 1 another 180 is added, which brings the camera back
				// to the skater's own heading.
				TargetYaw = (skaterval.Skater.transform.rotation.eulerAngles.y + 180) % 360;
				if (skaterval.forwardSpeed > 1)
				{
					if (!skaterval.SkaterModel.GetComponent<Animation>()["rand"].enabled && !skaterval.SkaterModel.GetComponent<Animation>()["back"].enabled && !skaterval.SkaterModel.GetComponent<Animation>()["tumble"].enabled)
					{
						skaterval.SkaterModel.GetComponent<Animation>().Play("back");
					}
					TargetYaw += 180;
				}
				else
				{
					if (skaterval.SkaterModel.GetComponent<Animation>()["back"].enabled)
					{
						skaterval.SkaterModel.GetComponent<Animation>().Play("idle");
					}
				}
			}
			// A tenth of the difference is turned each frame; a tenth of 18 or more is folded by
			// 36 to take the short way. Example: target 350, camera 10 gives 34, folded to −2.
			gap = (TargetYaw - CameraYaw) / 10;
			if (gap >= 18)
			{
				gap += -36;
			}
			else
			{
				if (gap <= -18)
				{
					gap += 36;
				}
			}
			// TargetYaw becomes the eased yaw, not the goal.
			TargetYaw = CameraYaw + gap;
			Quaternion tmp_quaternion = MainCamera.transform.rotation;
			Vector3 tmp_euler_angles = tmp_quaternion.eulerAngles;
			tmp_euler_angles.y = TargetYaw;
			tmp_quaternion.eulerAngles = tmp_euler_angles;
			MainCamera.transform.rotation = tmp_quaternion;
		}
		CameraPitch = MainCamera.transform.rotation.eulerAngles.x;
		if (skaterval.flgPos == skaterval.POS_OLLIE)
		{
			// Pitch is raised toward 35 only while falling and while uniswf's result.x equals
			// 10000.
			if (skaterval.Skater.GetComponent<Rigidbody>().velocity.y >= 0 || uniswfval.result.x != 10000)
			{
				TargetPitch = 5;
			}
			else
			{
				TargetPitch = 35;
			}
		}
		else
		{
			TargetPitch = 5;
		}
		if (TargetPitch == 5)
		{
			PitchStep = (TargetPitch - CameraPitch) / 10;
		}
		else
		{
			if (TargetPitch == 35)
			{
				// This equals (CameraPitch − 5) / 10, kept within 0.08 to 0.6 when positive. Pitch
				// 20 gives 1.5, cut to 0.6; pitch 5.5 gives 0.05, raised to 0.08; pitch 5 gives 0,
				// so it stays.
				PitchStep = (CameraPitch + 30 - TargetPitch) / 10;
				if (PitchStep > 0 && PitchStep < 0.08F)
				{
					PitchStep = 0.08F;
				}
				else
				{
					if (PitchStep > 0.6F)
					{
						PitchStep = 0.6F;
					}
				}
			}
		}
		TargetPitch = CameraPitch + PitchStep;
		// A step that would leave the 5 to 35 range is dropped, leaving pitch unchanged this
		// frame.
		if (TargetPitch >= 5 && TargetPitch <= 35)
		{
			Quaternion tmp_quaternion = MainCamera.transform.rotation;
			Vector3 tmp_euler_angles = tmp_quaternion.eulerAngles;
			tmp_euler_angles.x = TargetPitch;
			tmp_quaternion.eulerAngles = tmp_euler_angles;
			MainCamera.transform.rotation = tmp_quaternion;
		}
		// Uses TargetYaw, the yaw just applied, so position and rotation agree.
		if (uniswfval.flgPauseAnm == string.Empty)
		{
			// Places the camera distanceRatio behind the skater along TargetYaw.
			Vector3 position = MainCamera.transform.position;
			position.x = skaterval.Skater.transform.position.x - Mathf.Sin(TargetYaw * Mathf.Deg2Rad) * distanceRatio;
			MainCamera.transform.position = position;
			Vector3 tmp_position = MainCamera.transform.position;
			tmp_position.z = skaterval.Skater.transform.position.z - Mathf.Cos(TargetYaw * Mathf.Deg2Rad) * distanceRatio;
			MainCamera.transform.position = tmp_position;
			Vector3 tmp_position_2 = MainCamera.transform.position;
			tmp_position_2.y = skaterval.Skater.transform.position.y + addHeight;
			MainCamera.transform.position = tmp_position_2;
		}
		else
		{
			// While a paused animation is named, a fixed 1.2 distance and 0.2 height replace the
			// Start values.
			Vector3 tmp_position_3 = MainCamera.transform.position;
			tmp_position_3.x = skaterval.Skater.transform.position.x - Mathf.Sin(TargetYaw * Mathf.Deg2Rad) * 1.2f;
			MainCamera.transform.position = tmp_position_3;
			Vector3 tmp_position_4 = MainCamera.transform.position;
			tmp_position_4.z = skaterval.Skater.transform.position.z - Mathf.Cos(TargetYaw * Mathf.Deg2Rad) * 1.2f;
			MainCamera.transform.position = tmp_position_4;
			Vector3 tmp_position_5 = MainCamera.transform.position;
			tmp_position_5.y = skaterval.Skater.transform.position.y + 0.2f;
			MainCamera.transform.position = tmp_position_5;
			// These paused animations also pin pitch at 15.
			if (uniswfval.flgPauseAnm == "tailpress" || uniswfval.flgPauseAnm == "nosepress" || uniswfval.flgPauseAnm == "3dtrick" || uniswfval.flgPauseAnm == "tail" || uniswfval.flgPauseAnm == "sitting")
			{
				Quaternion tmp_quaternion_2 = MainCamera.transform.rotation;
				Vector3 tmp_euler_angles_2 = tmp_quaternion_2.eulerAngles;
				tmp_euler_angles_2.x = 15;
				tmp_quaternion_2.eulerAngles = tmp_euler_angles_2;
				MainCamera.transform.rotation = tmp_quaternion_2;
			}
		}
	}
	
	/// <summary>
	/// Snaps yaw to the skater's own heading at once and sets x and z 1.2 back along it; height and
	/// pitch are untouched. The next Update resumes easing from here.
	/// </summary>
	public void setBonusOrientation()
	{
		TargetYaw = skaterval.Skater.transform.rotation.eulerAngles.y;
		Quaternion tmp_quaternion = MainCamera.transform.rotation;
		Vector3 tmp_euler_angles = tmp_quaternion.eulerAngles;
		tmp_euler_angles.y = TargetYaw;
		tmp_quaternion.eulerAngles = tmp_euler_angles;
		MainCamera.transform.rotation = tmp_quaternion;
		Vector3 position = MainCamera.transform.position;
		position.x = skaterval.Skater.transform.position.x - Mathf.Sin(TargetYaw * Mathf.Deg2Rad) * 1.2f;
		MainCamera.transform.position = position;
		Vector3 tmp_position = MainCamera.transform.position;
		tmp_position.z = skaterval.Skater.transform.position.z - Mathf.Cos(TargetYaw * Mathf.Deg2Rad) * 1.2f;
		MainCamera.transform.position = tmp_position;
	}
	
	public void Main()
	{
	}

}
