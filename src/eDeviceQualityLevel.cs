/// <summary>
/// 设备画质档次（同 SystemSettingData.QualityLevel：0 低、1 中、2 高）
/// </summary>
public enum eDeviceQualityLevel
{
    Low = 0,
    Medium = 1,
    High = 2,
}
