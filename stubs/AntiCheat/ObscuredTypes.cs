// Stand-in for CodeStage AntiCheat's obscured types: plain values, no hiding (not this game's job).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredInt
	{
		int i_value;

		public static implicit operator ObscuredInt(int value) { ObscuredInt o; o.i_value = value; return o; }
		public static implicit operator int(ObscuredInt o) { return o.i_value; }
		public override string ToString() { return i_value.ToString(); }
	}

	/// <summary>
	/// No ToString override here, so ToString gives the type name, unlike the real ObscuredFloat,
	/// which prints the value.
	/// </summary>
	[Serializable]
	public struct ObscuredFloat
	{
		float f_value;

		public static implicit operator ObscuredFloat(float value) { ObscuredFloat o; o.f_value = value; return o; }
		public static implicit operator float(ObscuredFloat o) { return o.f_value; }
	}

	[Serializable]
	public struct ObscuredBool
	{
		bool b_value;

		public static implicit operator ObscuredBool(bool value) { ObscuredBool o; o.b_value = value; return o; }
		public static implicit operator bool(ObscuredBool o) { return o.b_value; }
	}
}
