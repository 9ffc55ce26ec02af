using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// The field camera: it follows its target from an offset, angle and distance, and sets the main
	/// camera's field of view and far clip.
	/// </summary>
	public class MainCameraManager : SingletonMonoBehaviour<MainCameraManager>
	{
		[SerializeField] private Vector3 m_defaultTraceOffset = new Vector3(0.0f, 1.0f, 0.0f);
		[SerializeField] private Vector3 m_defaultCameraAngle = new Vector3(45.0f, 0.0f, 0.0f);
		[SerializeField] private float m_defaultTraceDistance = 26.0f;
		[SerializeField] private float m_defaultFieldOfView = 25.0f;
		[SerializeField] private float m_defaultFarClipPlane = 1000.0f;

		private Transform m_target;
		private float m_traceDistance;
		private float m_traceDistanceFrom;
		private float m_traceDistanceTo;
		private float m_traceDistanceBlendTime;
		private float m_traceDistanceBlendCount;
		private float m_fieldOfView;
		private float m_farClipPlane;
		private float m_autoShakeTime;
		private float m_autoShakeAmplitude;
		private float m_autoShakeCount;

		/// <summary>
		/// Offset from the target to the point looked at.
		/// </summary>
		public Vector3 traceOffset
		{
			get;
			set;
		}

		/// <summary>
		/// The camera's angles in degrees.
		/// </summary>
		public Vector3 cameraAngle
		{
			get;
			set;
		}

		/// <summary>
		/// Starts from the defaults.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			ResetParameter();
		}

		/// <summary>
		/// Sets every parameter back to its default and stops the shake.
		/// </summary>
		public void ResetParameter()
		{
			traceOffset = m_defaultTraceOffset;
			cameraAngle = m_defaultCameraAngle;
			SetTraceDistance(m_defaultTraceDistance, 0.0f);
			SetFieldOfView(m_defaultFieldOfView);
			SetFarClipPlane(m_defaultFarClipPlane);
			SetAutoShake(0.0f, 0.0f);
		}

		/// <summary>
		/// Moves to the distance over the blend time, at once for none.
		/// </summary>
		public void SetTraceDistance(float distance, float blendTime)
		{
			m_traceDistanceFrom = m_traceDistance;
			m_traceDistanceTo = distance;
			m_traceDistanceBlendTime = blendTime;
			m_traceDistanceBlendCount = 0.0f;
			if(blendTime <= 0.0f)
			{
				m_traceDistance = distance;
			}
		}

		/// <summary>
		/// Sets the main camera's field of view.
		/// </summary>
		public void SetFieldOfView(float fieldOfView)
		{
			m_fieldOfView = fieldOfView;
			UpdateCamera();
		}

		/// <summary>
		/// Sets the main camera's far clip.
		/// </summary>
		public void SetFarClipPlane(float farClipPlane)
		{
			m_farClipPlane = farClipPlane;
			UpdateCamera();
		}

		/// <summary>
		/// Shakes the camera up and down by the amplitude, once each time; zero stops it.
		/// </summary>
		public void SetAutoShake(float time, float amplitude)
		{
			m_autoShakeTime = time;
			m_autoShakeAmplitude = amplitude;
			m_autoShakeCount = 0.0f;
		}

		/// <summary>
		/// Follows the target, placed at once when asked.
		/// </summary>
		public void SetTarget(Transform target, bool isImmediate)
		{
			m_target = target;
			if(isImmediate == true)
			{
				UpdateCamera();
			}
		}

		/// <summary>
		/// The stick as a direction on the ground, turned by the camera's facing.
		/// </summary>
		public Vector3 BlendStickInput(Vector2 stickInput)
		{
			return Quaternion.Euler(0.0f, cameraAngle.y, 0.0f) * new Vector3(stickInput.x, 0.0f, stickInput.y);
		}

		/// <summary>
		/// Blends the distance, moves the shake on and places the camera.
		/// </summary>
		private void LateUpdate()
		{
			float deltaTime = SingletonMonoBehaviour<GameManager>.instance.deltaTime;
			if(m_traceDistanceBlendCount < m_traceDistanceBlendTime)
			{
				m_traceDistanceBlendCount = Mathf.Min(m_traceDistanceBlendCount + deltaTime, m_traceDistanceBlendTime);
				m_traceDistance = Mathf.Lerp(m_traceDistanceFrom, m_traceDistanceTo, m_traceDistanceBlendCount / m_traceDistanceBlendTime);
			}
			if(m_autoShakeTime > 0.0f)
			{
				m_autoShakeCount = (m_autoShakeCount + deltaTime) % m_autoShakeTime;
			}
			UpdateCamera();
		}

		/// <summary>
		/// Puts the parameters on the main camera and places it behind the target.
		/// </summary>
		private void UpdateCamera()
		{
			Camera camera = Camera.main;
			if(camera == null)
			{
				return;
			}
			camera.fieldOfView = m_fieldOfView;
			camera.farClipPlane = m_farClipPlane;
			if(m_target == null)
			{
				return;
			}
			Quaternion rotation = Quaternion.Euler(cameraAngle);
			Vector3 shake = Vector3.zero;
			if(m_autoShakeTime > 0.0f)
			{
				shake.y = m_autoShakeAmplitude * Mathf.Sin(m_autoShakeCount / m_autoShakeTime * 2.0f * Mathf.PI);
			}
			camera.transform.rotation = rotation;
			camera.transform.position = m_target.position + traceOffset - rotation * Vector3.forward * m_traceDistance + shake;
		}
	}
}
