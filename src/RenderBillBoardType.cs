/*
 * Defines three billboard render modes: normal, horizontal and vertical.
 */
using UnityEngine;

public enum RenderBillBoardType {
	Normal,
	Horizontal,
	Vertical
}
