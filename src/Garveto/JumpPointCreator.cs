/*
 * Builds one-way off-mesh links between two ledges for navigation jumps. BuildJumpPoint first
 * calls CacheStructure, which requires exactly two children with two children each, reads their
 * four positions and replaces any old links root. CreatePoints then places the same number of
 * points along each ledge. Each start point is linked to the end point at the same index, and the
 * longer ledge sets a spacing of at most linkSize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace Garveto
{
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
				Debug.LogError("ジャンプポイントの構成が正しくありません。\n" + base.name);
				return;
			}
			float startLength = (pointStartA - pointStartB).magnitude;
			float endLength = (pointEndA - pointEndB).magnitude;
			float maxLength = (startLength <= endLength) ? endLength : startLength;
			// Example: a longest span of 2.0 gives Ceil(2.0 / 0.6) = 4 intervals, so each ledge
			// gets 2 ends plus 3 middle points, and both lists have the same length.
			float intervalCount = Mathf.Ceil(maxLength / linkSize);
			List<GameObject> startPoints = this.CreatePoints(this.pointStartA, this.pointStartB, nameLinkStart, startLength, intervalCount);
			List<GameObject> endPoints = this.CreatePoints(this.pointEndA, this.pointEndB, nameLinkEnd, endLength, intervalCount);
			for (int i = 0; i < startPoints.Count; i++)
			{
				OffMeshLink offMeshLink = startPoints[i].AddComponent<OffMeshLink>();
				offMeshLink.biDirectional = false;
				offMeshLink.area = areaIndex;
				offMeshLink.startTransform = startPoints[i].transform;
				offMeshLink.endTransform = endPoints[i].transform;
			}
		}

		private List<GameObject> CreatePoints(Vector3 pointA, Vector3 pointB, string pointName, float maxDistance, float intervalCount)
		{
			List<GameObject> points = new List<GameObject>();
			GameObject pointObjectA = new GameObject(pointName);
			GameObject pointObjectB = new GameObject(pointName);
			pointObjectA.transform.position = pointA;
			pointObjectB.transform.position = pointB;
			// Both ends are added first, so on each ledge index 0 is the A end and index 1 is the
			// B end. Middle points follow in the same order of i, which keeps the pairs across the
			// two ledges aligned.
			points.Add(pointObjectA);
			points.Add(pointObjectB);
			float interval = maxDistance / intervalCount;
			for (int i = 1; i < intervalCount; i++)
			{
				// interval * i / maxDistance works out to i / intervalCount, a fraction between 0 and
				// 1.
				Vector3 position = Vector3.Lerp(pointA, pointB, interval * i / maxDistance);
				GameObject middlePoint = new GameObject(pointName);
				middlePoint.transform.position = position;
				points.Add(middlePoint);
			}
			foreach (GameObject point in points)
			{
				point.transform.parent = this.linkRoot;
			}
			return points;
		}

		private bool CacheStructure()
		{
			// Removing the old root first means a rebuild replaces links instead of adding more.
			// It also brings the child count back to two for the checks below.
			Transform oldLinkRoot = base.transform.FindChild(nameLinkRoot);
			if (oldLinkRoot)
			{
				DestroyImmediate(oldLinkRoot.gameObject);
			}
			if (base.transform.childCount != 2)
			{
				return false;
			}
			Transform startLedge = base.transform.GetChild(0);
			if (startLedge.childCount != 2)
			{
				return false;
			}
			Transform endLedge = base.transform.GetChild(1);
			if (endLedge.childCount != 2)
			{
				return false;
			}
			this.pointStartA = startLedge.GetChild(0).position;
			this.pointStartB = startLedge.GetChild(1).position;
			this.pointEndA = endLedge.GetChild(0).position;
			this.pointEndB = endLedge.GetChild(1).position;
			// The root is made only after every check passes, so a failed check leaves no empty
			// root behind.
			this.linkRoot = new GameObject(nameLinkRoot).transform;
			this.linkRoot.position = base.transform.position;
			this.linkRoot.parent = base.transform;
			return true;
		}
	}
}
