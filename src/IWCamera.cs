using UnityEngine;

/// <summary>
/// Sits on the main camera and gives half the size of its orthographic view in world units,
/// read live, since some levels zoom the camera (G4Camera).
/// </summary>
public class IWCamera : MonoBehaviour {

	private static IWCamera m_Instance = null;

	/// <summary>
	/// The IWCamera of Camera.main. One is added to the main camera if it has none; null only
	/// when there is no main camera.
	/// </summary>
	public static IWCamera Instance {
		get {
			Camera main = Camera.main;
			if (main != null && (!m_Instance || m_Instance.ViewCamera != main)) {
				m_Instance = main.GetComponent<IWCamera>();
				if (!m_Instance) m_Instance = main.gameObject.AddComponent<IWCamera>();
			}
			return m_Instance;
		}
	}

	Camera m_Camera;
	Camera ViewCamera {
		get {
			if (!m_Camera) m_Camera = GetComponent<Camera>();
			return m_Camera;
		}
	}

	// 基本坐标系 screen坐标系: half the visible height, the orthographic size.
	public float HalfHeight {
		get { return ViewCamera.orthographicSize; }
	}

	// Half the visible width: the orthographic size times the screen aspect.
	public float HalfWidth {
		get { return ViewCamera.orthographicSize * ViewCamera.aspect; }
	}
}
