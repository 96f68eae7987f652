/*
 * Declares byte-sized enums for an FPS counter: severity levels, an operation mode and the screen
 * corner or edge where a label is anchored.
 */
namespace CodeStage.AdvancedFPSCounter
{
    /// <summary>
    /// The byte base type makes each stored value one byte instead of four.
    /// </summary>
    public enum FPSLevel : byte
    {
        Normal = 0,
        Warning = 1,
        Critical = 2,
    }

    public enum OperationMode : byte
    {
        Disabled = 0,
        Background = 1,
        Normal = 2,
    }
}

namespace CodeStage.AdvancedFPSCounter.Labels
{
    public enum LabelAnchor : byte
    {
        UpperLeft = 0,
        UpperRight = 1,
        LowerLeft = 2,
        LowerRight = 3,
        UpperCenter = 4,
        LowerCenter = 5,
    }
}
