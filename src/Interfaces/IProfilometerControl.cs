/*
 * Declares profilometer thresholds, with MinThreshold and MaxThreshold as their range: an upper
 * threshold and separate left and right lower thresholds. It also has the column where the lower
 * threshold splits, and a precision picked from GetAvailablePrecisions.
 */
namespace DalraVex.Interfaces
{
    public interface IProfilometerControl
    {
        ushort MaxThreshold { get; }
        ushort MinThreshold { get; }
        ushort UpperThreshold { get; set; }
        ushort LeftLowerThreshold { get; set; }
        ushort RightLowerThreshold { get; set; }
        /// <summary>
        /// Arguments run left lower, right lower, then upper, which is not the order the properties
        /// are declared in above.
        /// </summary>
        void SetThresholds(ushort leftLower, ushort rightLower, ushort upper);
        ushort LowerThresholdSplitColumn { get; set; }
        byte[] GetAvailablePrecisions();
        byte Precision { get; set; }
    }
}
