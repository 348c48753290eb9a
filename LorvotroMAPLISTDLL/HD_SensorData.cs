using System.Collections.Generic;

namespace HD_BlackBoxSensorData
{
    /// <summary>
    /// The sensor data of one video that the caller of mapInfo hands in: one GPS entry per
    /// second.
    /// </summary>
    public class HD_SensorData
    {
        public List<HD_GPSData> gpsdataList = new List<HD_GPSData>();
    }

    /// <summary>
    /// One GPS entry. Latitude and longitude are unsigned decimal text; the hemisphere is "N" or
    /// "S" and "E" or "W".
    /// </summary>
    public class HD_GPSData
    {
        public string GPS_latitude;
        public string GPS_longitude;
        public string GPS_latitude_NS;
        public string GPS_longitude_EW;
    }
}
