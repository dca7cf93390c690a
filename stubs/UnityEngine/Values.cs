// Stand-in for the Unity engine: vectors, rects, colours, curves and Mathf.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float _x, float _y) { x = _x; y = _y; }
		public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
		public static bool operator ==(Vector2 _a, Vector2 _b) { return _a.x == _b.x && _a.y == _b.y; }
		public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
		public override bool Equals(object _o) { return _o is Vector2 v && v == this; }
		public override int GetHashCode() { return HashCode.Combine(x, y); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : zero; } }
		public static float Distance(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude; }
		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator *(Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
		public static Vector3 operator /(Vector3 _a, float _d) { return new Vector3(_a.x / _d, _a.y / _d, _a.z / _d); }
		public static bool operator ==(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }
		public override bool Equals(object _o) { return _o is Vector3 v && v == this; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float _x, float _y, float _width, float _height) { x = _x; y = _y; width = _width; height = _height; }

		/// <summary> Moves the rect so that its middle lies there; the size stays. </summary>
		public Vector2 center
		{
			set { x = value.x - width / 2; y = value.y - height / 2; }
		}

		public bool Contains(Vector2 _point)
		{
			return _point.x >= x && _point.x < x + width && _point.y >= y && _point.y < y + height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public static class Mathf
	{
		public static float Clamp(float _v, float _min, float _max) { return _v < _min ? _min : _v > _max ? _max : _v; }
		public static float Clamp01(float _v) { return Clamp(_v, 0, 1); }
		public static float Abs(float _v) { return Math.Abs(_v); }
		public static float Sign(float _v) { return _v >= 0 ? 1 : -1; }
		public static float Sin(float _v) { return (float)Math.Sin(_v); }
		public static float Lerp(float _a, float _b, float _t) { return _a + (_b - _a) * Clamp01(_t); }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float _time, float _value) { time = _time; value = _value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] _keys) { keys = _keys; }

		/// <summary> Linear between the keys, held at the first and last key's values beyond them. </summary>
		public float Evaluate(float _time)
		{
			if (keys.Length == 0) return 0;
			if (_time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (_time > keys[i].time) continue;
				Keyframe a = keys[i - 1], b = keys[i];
				return Mathf.Lerp(a.value, b.value, (_time - a.time) / (b.time - a.time));
			}
			return keys[keys.Length - 1].value;
		}
	}
}
