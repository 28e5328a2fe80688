/*
 * Recolors every vertex of a UI Text or Image mesh along its height or width. ModifyMesh first
 * finds the lowest and highest coordinate among the mesh's vertices. It then maps each vertex's
 * position into that span and blends from EndColor at one edge to StartColor at the other, shifted
 * by Offset.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds vertical or horizontal gradient to a Text or Image's vertices' colors.
/// http://docs.unity3d.com/Manual/UISystem.html
/// </summary>
[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
	public enum Type
	{
		Vertical,
		Horizontal
	}

	[SerializeField] private Color32 StartColor = Color.white;
	[SerializeField] private Color32 EndColor = Color.black;
	[SerializeField] public Type GradientType = Type.Vertical;
	/// <summary>
	/// Subtracted from the blend factor, so positive values push more of the element toward
	/// EndColor.
	/// </summary>
	[SerializeField, Range(-1.5f, 1.5f)] public float Offset = 0.0f;

	public override void ModifyMesh(VertexHelper helper)
	{
		if (!IsActive() || helper.currentVertCount == 0)
		{
			return;
		}

		System.Collections.Generic.List<UIVertex> vertices = new System.Collections.Generic.List<UIVertex>();
        // The triangle stream is used only to find the bounds; colors are written back through the
        // indexed vertices below.
        helper.GetUIVertexStream(vertices);

        int count = vertices.Count;
		switch (GradientType)
		{
			case Type.Vertical:
				float bottomY = vertices[0].position.y;
				float topY = vertices[0].position.y;
				
				float y = 0f;
                // Both bounds start at vertex 0, so one else-if is enough: a value above the top
                // cannot also be below the bottom.
                for (int i = count - 1; i >= 1; --i)
				{
                    y = vertices[i].position.y;
					if (y > topY)
					{
						topY = y;
					}
					else if (y < bottomY)
					{
						bottomY = y;
					}
				}

				var inverseHeight = 1/(topY - bottomY);
				var vertex = new UIVertex();
				for (int i = 0; i < helper.currentVertCount; ++i)
				{
					helper.PopulateUIVertex(ref vertex, i);
					// Example: with bottom 0, top 40, a vertex at y 30 and Offset 0, the factor is
					// 0.75, three quarters of the way from EndColor to StartColor. Color32.Lerp
					// clamps factors outside 0 to 1.
					vertex.color = Color32.Lerp(EndColor, StartColor, (vertex.position.y - bottomY) * inverseHeight - Offset);
					helper.SetUIVertex(vertex, i);
				}

				break;
			
			case Type.Horizontal:
				float bottomX = vertices[0].position.x;
				float topX = vertices[0].position.x;
				
				float x = 0f;
				for (int i = count - 1; i >= 1; --i)
				{
					x = vertices[i].position.x;
					if (x > topX)
					{
						topX = x;
					}
					else if (x < bottomX)
					{
						bottomX = x;
					}
				}

				var inverseWidth = 1/(topX - bottomX);
				var horizontalVertex = new UIVertex();
				for (int i = 0; i < helper.currentVertCount; ++i)
				{
					helper.PopulateUIVertex(ref horizontalVertex, i);
					horizontalVertex.color = Color32.Lerp(EndColor, StartColor, (horizontalVertex.position.x - bottomX) * inverseWidth - Offset);
					helper.SetUIVertex(horizontalVertex, i);
				}

				break;
			default:
				break;
		}
		
	}
}
