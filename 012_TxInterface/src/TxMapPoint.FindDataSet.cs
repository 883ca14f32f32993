using System;

namespace TxInterface
{
	/// <summary>
	/// The rest of TxMapPoint: looking up the data sets that AddDataSet keeps.
	/// </summary>
	public partial class TxMapPoint
	{
		/// <summary>
		/// Data set of that name added through AddDataSet, or null (with a message when
		/// VerboseErrors is on).
		/// </summary>
		private MapPoint.DataSet _FindDataSet(string strName)
		{
			foreach (MapPoint.DataSet ds in _m_dataSetAL)
			{
				if (ds.Name == strName)
					return ds;
			}
			if (_m_bVerbose)
				MelveZo.MessageDialogs.TxMessageDialog.Show("Could not find dataset " + strName);
			return null;
		}
	}
}
