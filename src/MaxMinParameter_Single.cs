namespace CommonClass
{
	/// <summary>
	/// A pair of lower and upper values.
	/// </summary>
	[System.Serializable]
	public class MaxMinParameter_Single
	{
		public float Min;
		public float Max;
	}
}
