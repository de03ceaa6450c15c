/*
 * Holds one drive's place behind the controller and its identity, all set once by the constructor:
 * SetOnline builds one per drive it reads, SetOffline builds one for the chosen series.
 */
using Welvarex.OnlineCommunicationHandler;

namespace NorvoRa
{
	/// <summary>One servo drive: where it sits behind the controller, what it is, and its series.</summary>
	internal class Axis
	{
		internal Axis(byte indexList, int id, string instancePath, string modelNumber, string serialNumber, string series, DriveType driveType)
		{
			IndexList = indexList;
			ID = id;
			InstancePath = instancePath;
			ModelNumber = modelNumber;
			SerialNumber = serialNumber;
			Series = series;
			DriveType = driveType;
		}

		internal byte IndexList { get; private set; }
		internal int ID { get; private set; }
		internal string InstancePath { get; private set; }
		internal string ModelNumber { get; private set; }
		internal string SerialNumber { get; private set; }
		/// <summary>
		/// Online this comes from SeriesOf and is null for a model no pattern matches, which makes
		/// ActiveSeries null.
		/// </summary>
		internal string Series { get; private set; }
		internal DriveType DriveType { get; private set; }
	}
}
