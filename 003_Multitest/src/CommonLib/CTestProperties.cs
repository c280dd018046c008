namespace CommonLib
{
	public class CTestProperties
	{
		/// <summary>
		/// Status of the test data set as a whole. The results window picks its icon and text by the
		/// value, so the first four keep the order no data, parted, finished, failed.
		/// </summary>
		public enum TestStatus { NoData, Parted, Finished, Failed, Loaded, Saved };
	}
}
