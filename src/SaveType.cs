/// <summary>
/// Setting keys are split into three enums by value type: bool, int and float.
/// </summary>
public enum SaveBoolType
{
    FullScreen
}

public enum SaveIntType
{
    ResoultionIndex
}

public enum SaveFloatType
{
    SFX,
    BGM
}
