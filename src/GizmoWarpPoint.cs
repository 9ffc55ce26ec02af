/*
 * Draws an editor gizmo for a warp point. It draws two red wire boxes as a flat base, and above
 * them an arrow pointing along the object's forward axis with a line down to the base. All sizes
 * are multiplied by the magnitude of the local scale.
 */
using UnityEngine;

public class GizmoWarpPoint : MonoBehaviour {
	//円柱の下の丸の大きさ
	[SerializeField] float cube_size = 0.5f;

	//円柱の高さ
	[SerializeField] float cube_hight = 0.01f;

	//矢印の長さ
	[SerializeField] float arrow_height = 0.5f;

	//矢印の幅
	[SerializeField] float arrow_width = 0.4f;
		
	//矢印の先の長さ
	[SerializeField] float arrow_leaf = 1;

	void OnDrawGizmos ()
	{
		Vector3 positionBase = this.transform.position;

		// A unit scale has a magnitude of about 1.73, so the field values are drawn that much
		// larger.
		float scale = transform.localScale.magnitude;
		float cube_height = cube_hight * scale;
		float hitCircleSize = cube_size * scale;
		float drawCircleSizeRate = 0.5f;

		//土台
		Vector3 cubeHitCenter = positionBase + new Vector3(0, cube_height / 2, 0);
		Vector3 cubeHitSize = new Vector3 (hitCircleSize, cube_height, hitCircleSize);
		// The inner box is half as wide as the outer one on x and z.
		Vector3 cubeDrawSize = new Vector3(hitCircleSize * drawCircleSizeRate, cube_height, hitCircleSize * drawCircleSizeRate);
		Gizmos.color= Color.red;
		//赤色の枠線の立方体を描画
		Gizmos.DrawWireCube(cubeHitCenter, cubeHitSize );
		Gizmos.DrawWireCube(cubeHitCenter, cubeDrawSize);

		float arrowLength = arrow_width * scale;

		// 矢印
		Vector3 arrowHitCenterBase = new Vector3(0, arrow_height * scale, 0);
		Vector3 positionArrow = positionBase + arrowHitCenterBase;
		Vector3 arrowRay = this.gameObject.transform.TransformDirection (Vector3.forward) * arrowLength;
		Vector3 arrowlengthUndarRay = this.gameObject.transform.TransformDirection(Vector3.down) * (arrow_height * scale);

		//土台を通る矢先を描く
		Gizmos.DrawRay (positionArrow, arrowRay);

		Gizmos.DrawRay (positionArrow, arrowlengthUndarRay);

		// 矢先
		float arrowleaf = arrow_leaf * 0.2f;
		float arrowleafMinus = arrowleaf * -1;
		float arrowleafLittle = arrowleaf * 0.6f;
		float arrowleafLittleMinus = arrowleafLittle * -1;

		Vector3 arrowLeafBase = positionArrow + transform.forward * arrowLength;
		// Each head ray points back along -z and out to one side; the four rays go right, left,
		// down and up. Example: arrow_leaf 1 gives 0.2 back and 0.12 to the side.
		Vector3 arrowLeafRay = transform.TransformDirection(new Vector3(arrowleafLittle, 0, arrowleafMinus));
		Gizmos.DrawRay(arrowLeafBase, arrowLeafRay);
		arrowLeafRay = transform.TransformDirection(new Vector3(arrowleafLittleMinus, 0, arrowleafMinus));
		Gizmos.DrawRay(arrowLeafBase, arrowLeafRay);

		arrowLeafRay = transform.TransformDirection(new Vector3(0, arrowleafLittleMinus, arrowleafMinus));
		Gizmos.DrawRay(arrowLeafBase, arrowLeafRay);

		arrowLeafRay = transform.TransformDirection(new Vector3(0, arrowleafLittleMinus*-1, arrowleafMinus));
		Gizmos.DrawRay(arrowLeafBase, arrowLeafRay);
	}
}
