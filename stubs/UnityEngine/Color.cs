// Stand-in for the Unity engine: RGBA colours and axis-aligned bounding boxes.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>An RGBA colour with float channels.</summary>
	[Serializable]
	public struct Color
	{
		/// <summary>Red.</summary>
		public float r;
		/// <summary>Green.</summary>
		public float g;
		/// <summary>Blue.</summary>
		public float b;
		/// <summary>Alpha.</summary>
		public float a;

		/// <summary>Creates an opaque colour.</summary>
		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		/// <summary>Creates a colour.</summary>
		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>(1, 1, 1, 1).</summary>
		public static Color white => new Color(1f, 1f, 1f, 1f);
		/// <summary>(0, 0, 0, 1).</summary>
		public static Color black => new Color(0f, 0f, 0f, 1f);
		/// <summary>(1, 0, 0, 1).</summary>
		public static Color red => new Color(1f, 0f, 0f, 1f);
		/// <summary>(0, 1, 0, 1).</summary>
		public static Color green => new Color(0f, 1f, 0f, 1f);
		/// <summary>(0, 0, 1, 1).</summary>
		public static Color blue => new Color(0f, 0f, 1f, 1f);
		/// <summary>The engine's yellow (1, 0.92, 0.016, 1).</summary>
		public static Color yellow => new Color(1f, 0.92156863f, 0.015686275f, 1f);
		/// <summary>(0, 0, 0, 0).</summary>
		public static Color clear => new Color(0f, 0f, 0f, 0f);

		/// <summary>True when the colours are approximately equal.</summary>
		public static bool operator ==(Color x, Color y)
		{
			float dr = x.r - y.r;
			float dg = x.g - y.g;
			float db = x.b - y.b;
			float da = x.a - y.a;
			return dr * dr + dg * dg + db * db + da * da < 1e-10f;
		}

		/// <summary>The negation of ==.</summary>
		public static bool operator !=(Color x, Color y) => !(x == y);
		/// <summary>Exact channel equality.</summary>
		public override bool Equals(object other)
			=> other is Color c && r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a);
		/// <summary>Hash of the channels.</summary>
		public override int GetHashCode() => HashCode.Combine(r, g, b, a);
		/// <summary>"RGBA(r, g, b, a)" with three decimals.</summary>
		public override string ToString()
			=> string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	/// <summary>An axis-aligned bounding box.</summary>
	public struct Bounds
	{
		Vector3 m_Center;
		Vector3 m_Extents;

		/// <summary>Creates a box from its center and full size.</summary>
		public Bounds(Vector3 center, Vector3 size)
		{
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		/// <summary>The center of the box.</summary>
		public Vector3 center { get => m_Center; set => m_Center = value; }
		/// <summary>The full size of the box.</summary>
		public Vector3 size { get => m_Extents * 2f; set => m_Extents = value * 0.5f; }
		/// <summary>The minimal corner.</summary>
		public Vector3 min => m_Center - m_Extents;
		/// <summary>The maximal corner.</summary>
		public Vector3 max => m_Center + m_Extents;

		/// <summary>Grows the box to include the point.</summary>
		public void Encapsulate(Vector3 point)
		{
			Vector3 low = Vector3.Min(min, point);
			Vector3 high = Vector3.Max(max, point);
			m_Center = (low + high) * 0.5f;
			m_Extents = (high - low) * 0.5f;
		}

		/// <summary>"Center: (..), Extents: (..)".</summary>
		public override string ToString() => "Center: " + m_Center + ", Extents: " + m_Extents;
	}
}
