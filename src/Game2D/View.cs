using UnityEngine;

namespace Game2D
{
	/// <summary>
	/// The scene's 2D camera. position is the camera centre in scene units; while _isAdjustPosition
	/// is set the camera follows it, otherwise (a plot camera moved by tweens) it is left alone.
	/// </summary>
	[ExecuteInEditMode]
	public class View : MonoBehaviour
	{
		public bool alwaysPixelPerfect = false;
		// The design resolution the scene is laid out for when not pixel perfect.
		public Vector2 pixelPerfectResolution = new Vector2(1280f, 720f);
		public Vector2 _position = Vector2.zero;
		public bool _isAdjustPosition = true;
		private Camera _camera;

		public Camera camera
		{
			get
			{
				if (_camera == null)
				{
					_camera = GetComponent<Camera>();
				}
				return _camera;
			}
		}

		public Vector2 position
		{
			get { return _position; }
			set
			{
				_position = value;
				AdjustPosition();
			}
		}

		void LateUpdate()
		{
			AdjustPosition();
		}

		private void AdjustPosition()
		{
			if (!_isAdjustPosition)
			{
				return;
			}
			transform.position = new Vector3(_position.x, _position.y, transform.position.z);
		}
	}
}
