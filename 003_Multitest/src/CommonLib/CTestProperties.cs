namespace CommonLib
{
	public class CTestProperties
	{
		/// <summary>
		/// Status of the test data set as a whole.
		/// </summary>
		public enum TestStatus { NoData, Finished, Loaded, Saved };
	}
}
