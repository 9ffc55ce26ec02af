/*
 * Spawns a stick-driven character for walking through a field scene. Start instantiates the
 * character prefab under this object, adds a NavMeshAgent and a NavMeshController, reads the run
 * speed from the first row of MstGlobalFieldData and sets up the camera. Each Update turns stick
 * input into a camera-relative step and passes it to the controller. CameraInit takes camera
 * settings from the MstFloorData row whose id is a prefix of the active scene name.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace Garveto
{
	public class WalkthroughCharacter : BaseMonoBehaviour
	{
		[SerializeField] private GameObject m_characterObject;

		private NavMeshController m_navCtrl;

		private float m_moveSpeed;

		private const float DEFAULT_TRACE_DISTANCE = 26f;

		private const float DEFAULT_FIELD_OF_VIEW = 25f;

		private readonly Vector3 DEFAULT_TRACE_OFFSET = new Vector3(0f, 1f, 0f);

		private readonly Vector3 DEFAULT_CAMERA_ANGLE = new Vector3(45f, 0f, 0f);

		private readonly string objectPath = "ScriptableObject/";

		private void Start()
		{
			GameObject characterObject = Instantiate (m_characterObject);
			characterObject.transform.parent = base.gameObject.transform;
			// The agent is in place before the controller's InitializeAgent call below.
			base.gameObject.AddComponent<NavMeshAgent>();
			//自動経路パラメータは1.0にしておく(NPCのを変なパラメータだとこのキャラのが届かないので)
			m_navCtrl = base.gameObject.AddComponent<NavMeshController>();
			m_navCtrl.InitializeAgent(1.0f, 2.0f, FieldCharacter.GetNavMeshAreaMask(true, true), 50, ObstacleAvoidanceType.MedQualityObstacleAvoidance);
			m_navCtrl.SetAgentEnable(true);
			// Automatic path movement is stopped; motion here comes from the AddPosition call in
			// Update.
			m_navCtrl.StopAutoMove();
			MstGlobalFieldData mstGlobalFieldData = Resources.Load<MstGlobalFieldData>(this.objectPath + "MstGlobalFieldData");
			m_moveSpeed = mstGlobalFieldData.m_sheets[0].m_list[0].m_fieldRunSpeed;
			CameraInit();
		}

		private void Update()
		{
			Vector2 stickInputDeviceOrVirtual = this.GetStickInputDeviceOrVirtual(true, true);
			// Zero input skips the frame, which also keeps Normalize away from a zero vector.
			if (stickInputDeviceOrVirtual.magnitude <= 0f)
			{
				return;
			}
			stickInputDeviceOrVirtual.Normalize();
			Vector3 normalizedInput = SingletonMonoBehaviour<MainCameraManager>.instance.BlendStickInput(stickInputDeviceOrVirtual);
			bool isRepeatR2 = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatR2;
			// Holding R2 doubles the speed. Example: speed 4, R2 held and deltaTime 0.02 give 0.16
			// times the blended input.
			Vector3 moveAmount = normalizedInput * this.m_moveSpeed * ((!isRepeatR2) ? 1 : 2) * SingletonMonoBehaviour<GameManager>.instance.deltaTime;
			m_navCtrl.AddPosition (ref moveAmount);
		}

		private void CameraInit()
		{
			MstFloorData mstFloorData = Resources.Load<MstFloorData>(this.objectPath + "MstFloorData");
			MstFloorData.Param param = null;
			string sceneName = SceneManager.GetActiveScene().name;
			if (mstFloorData != null)
			{
				for (int i = 0; i < mstFloorData.m_sheets[0].m_list.Count; i++)
				{
					// There is no break, so when several ids prefix the scene name, the last
					// matching row wins.
					if (sceneName.StartsWith(mstFloorData.m_sheets[0].m_list[i].m_id))
					{
						param = mstFloorData.m_sheets[0].m_list[i];
					}
				}
			}
			if (param != null)
			{
				// A zero component means use the default, so no axis can be set to an offset of
				// exactly 0.
				SingletonMonoBehaviour<MainCameraManager>.instance.traceOffset = new Vector3(
					(param.m_cameraOffsetX == 0f) ? this.DEFAULT_TRACE_OFFSET.x : param.m_cameraOffsetX, 
					(param.m_cameraOffsetY == 0f) ? this.DEFAULT_TRACE_OFFSET.y : param.m_cameraOffsetY,
					(param.m_cameraOffsetZ == 0f) ? this.DEFAULT_TRACE_OFFSET.z : param.m_cameraOffsetZ);
				// 9999 marks an angle component as unset, which lets 0 be a real angle.
				SingletonMonoBehaviour<MainCameraManager>.instance.cameraAngle = new Vector3(
					(param.m_cameraAngleX == 9999f) ? this.DEFAULT_CAMERA_ANGLE.x : param.m_cameraAngleX,
					(param.m_cameraAngleY == 9999f) ? this.DEFAULT_CAMERA_ANGLE.y : param.m_cameraAngleY,
					(param.m_cameraAngleZ == 9999f) ? this.DEFAULT_CAMERA_ANGLE.z : param.m_cameraAngleZ);
				SingletonMonoBehaviour<MainCameraManager>.instance.SetTraceDistance((param.m_cameraDistance <= 0f) ? DEFAULT_TRACE_DISTANCE : param.m_cameraDistance, 0f);
				SingletonMonoBehaviour<MainCameraManager>.instance.SetFieldOfView((param.m_fieldOfView <= 0f) ? DEFAULT_FIELD_OF_VIEW : param.m_fieldOfView);
			}
			// The target is set even when no row matched, and the other camera settings are then
			// left as they were.
			SingletonMonoBehaviour<MainCameraManager>.instance.SetTarget(base.gameObject.transform, true);
		}

		public Vector2 GetStickInputDeviceOrVirtual(bool leftStick = true, bool includeUiAlalogStick = true)
		{
			float x = (!leftStick) ? SingletonMonoBehaviour<InputDeviceManager>.instance.inputRightHorizontal : SingletonMonoBehaviour<InputDeviceManager>.instance.inputLeftHorizontal;
			float y = (!leftStick) ? SingletonMonoBehaviour<InputDeviceManager>.instance.inputRightVertical : SingletonMonoBehaviour<InputDeviceManager>.instance.inputLeftVertical;
			return new Vector2(x, y);
		}
	}
}
