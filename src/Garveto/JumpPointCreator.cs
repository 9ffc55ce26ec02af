using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace Garveto
{
	/// <summary>
	/// Expects two children (start and end ledge), each with exactly two children marking the ledge
	/// ends, and fills a "links" child with one-way OffMeshLinks between them.
	/// </summary>
	public class JumpPointCreator : BaseMonoBehaviour
	{
		private Transform linkRoot;

		private Vector3 pointStartA;

		private Vector3 pointStartB;

		private Vector3 pointEndA;

		private Vector3 pointEndB;

		private const float linkSize = 0.6f;

		public const string nameEditPlaneStart = "jump_start";

		public const string nameEditPlaneEnd = "jump_end";

		private const string nameLinkStart = "linkStart";

		private const string nameLinkEnd = "linkEnd";

		private const string nameLinkRoot = "links";

		private void Start()
		{
		}

		public void BuildJumpPoint(int areaIndex)
		{
			if (!this.CacheStructure())
			{
				global::UnityEngine.Debug.LogError("ジャンプポイントの構成が正しくありません。\n" + base.name);
				return;
			}
			float num = (pointStartA - pointStartB).magnitude;
			float num2 = (pointEndA - pointEndB).magnitude;
			// The longer ledge sets how many links there are, so both sides get the same number of
			// points.
			float num3 = (num <= num2) ? num2 : num;
			// Splits at most 0.6 apart; a 2.0 ledge gives ceil(3.33) = 4 intervals, 5 points per
			// side.
			float num4 = Mathf.Ceil(num3 / 0.6f);
			// Both lists are filled in the same order (A, B, then the middle points from A to B),
			// so index i on one side pairs with index i on the other.
			List<global::UnityEngine.GameObject> list = this.CreatePoints(this.pointStartA, this.pointStartB, "linkStart", num, num4);
			List<global::UnityEngine.GameObject> list2 = this.CreatePoints(this.pointEndA, this.pointEndB, "linkEnd", num2, num4);
			for (int i = 0; i < list.Count; i++)
			{
				OffMeshLink offMeshLink = list[i].AddComponent<OffMeshLink>();
				// One way only: agents can jump from the start ledge to the end ledge but not
				// back.
				offMeshLink.biDirectional = false;
				offMeshLink.area = areaIndex;
				offMeshLink.startTransform = list[i].transform;
				offMeshLink.endTransform = list2[i].transform;
			}
		}

		private List<global::UnityEngine.GameObject> CreatePoints(Vector3 pointA, Vector3 pointB, string pointName, float maxDistance, float intervalCount)
		{
			List<global::UnityEngine.GameObject> list = new List<global::UnityEngine.GameObject>();
			global::UnityEngine.GameObject gameObject = new global::UnityEngine.GameObject(pointName);
			global::UnityEngine.GameObject gameObject2 = new global::UnityEngine.GameObject(pointName);
			gameObject.transform.position = pointA;
			gameObject2.transform.position = pointB;
			list.Add(gameObject);
			list.Add(gameObject2);
			float num = maxDistance / intervalCount;
			// Adds the points between A and B; the two ends were added first, so list order is not
			// the order along the ledge.
			for (int i = 1; i < intervalCount; i++)
			{
				// num * i / maxDistance works out to i / intervalCount, a fraction between 0 and
				// 1.
				Vector3 position = global::UnityEngine.Vector3.Lerp(pointA, pointB, num * (float)i / maxDistance);
				global::UnityEngine.GameObject gameObject3 = new global::UnityEngine.GameObject(pointName);
				gameObject3.transform.position = position;
				list.Add(gameObject3);
			}
			using (List<global::UnityEngine.GameObject>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::UnityEngine.GameObject current = enumerator.Current;
					current.transform.parent = this.linkRoot;
				}
			}
			return list;
		}

		private bool CacheStructure()
		{
			// Drops links from any earlier build so rebuilding does not stack duplicates; it runs
			// before the child count check, which it would otherwise break.
			Transform transform = base.transform.FindChild("links");
			if (transform)
			{
				global::UnityEngine.Object.DestroyImmediate(transform.gameObject);
			}
			if (base.transform.childCount != 2)
			{
				return false;
			}
			Transform child = base.transform.GetChild(0);
			if (child.childCount != 2)
			{
				return false;
			}
			Transform child2 = base.transform.GetChild(1);
			if (child2.childCount != 2)
			{
				return false;
			}
			this.pointStartA = child.GetChild(0).position;
			this.pointStartB = child.GetChild(1).position;
			this.pointEndA = child2.GetChild(0).position;
			this.pointEndB = child2.GetChild(1).position;
			// Created after the checks pass, so a failed build leaves no empty "links" object
			// behind.
			this.linkRoot = new global::UnityEngine.GameObject("links").transform;
			this.linkRoot.position = base.transform.position;
			this.linkRoot.parent = base.transform;
			return true;
		}
	}
}
