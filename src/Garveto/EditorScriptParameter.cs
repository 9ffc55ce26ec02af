/*
 * Sets this GameObject's active state from a quality level and a delete rule. Start and every set
 * of conditions call UpdateActive, which deactivates the object when IsDeleteWhenBuild returns
 * true. The level starts at High, so under Under_High_Quality or Under_Middle_Quality the object
 * stays active until a lower level is set.
 */
using UnityEngine;

namespace Garveto
{
	public class EditorScriptParameter : MonoBehaviour
	{
		public enum Conditions
		{
			Low,
			Middle,
			High
		}

		public enum DeleteConditions
		{
			All_Quality,
			Under_High_Quality,
			Under_Middle_Quality
		}

		[SerializeField] [Tooltip("この階層をSceneCopyツールで上書きさせないか？")]
		public bool dontOverwriteWhenSceneCopy;

		[Tooltip("この階層をビルド時に削除するか？（ONの場合は実行時に非アクティブ化されます）")] [SerializeField]
		public bool deleteWhenBuild;

		[SerializeField] public DeleteConditions deleteConditions;

		private Conditions m_conditions = Conditions.High;

		public Conditions conditions
		{
			get { return this.m_conditions; }
			set
			{
				this.m_conditions = value;
				this.UpdateActive();
			}
		}

		private void Start()
		{
			this.UpdateActive();
		}

		private void UpdateActive()
		{
			base.gameObject.SetActive(!this.IsDeleteWhenBuild());
		}

		public bool IsDeleteWhenBuild()
		{
			if (!this.deleteWhenBuild)
			{
				return false;
			}
			bool isDelete = false;
			switch (this.deleteConditions)
			{
			case DeleteConditions.Under_High_Quality:
				if (this.conditions == Conditions.Middle ||
				    this.conditions == Conditions.Low)
				{
					isDelete = true;
				}
				break;
			case DeleteConditions.Under_Middle_Quality:
				if (this.conditions == Conditions.Low)
				{
					isDelete = true;
				}
				break;
			// All_Quality lands here, so with deleteWhenBuild on, the object is deleted at every
			// quality level.
			default:
				isDelete = true;
				break;
			}
			return isDelete;
		}
	}
}
