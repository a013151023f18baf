using UnityEngine;

namespace Game2D
{
	/// <summary>
	/// A view of one data object. Setting data redraws it through UpdateData; data set before Start
	/// is drawn when Start runs.
	/// </summary>
	public class ViewItem : MonoBehaviour
	{
		public bool isStart = false;
		private object _data;

		public object data
		{
			get { return _data; }
			set
			{
				_data = value;
				UpdateData();
			}
		}

		public virtual void Start()
		{
			isStart = true;
			UpdateData();
		}

		public virtual void UpdateData()
		{
		}
	}
}
