/// <summary>
/// Shared enumerations: the array rank of a header variable (none, one or two dimensions), the
/// header datatypes that built-in .NET types map onto, and numbered result codes for header
/// generation, with Success as 0.
/// </summary>
public enum ArrayType
{
    None = 0,
    OneD = 1,
    TwoD = 2,
}

public enum Datatypes
{
    Void = 0,
    String = 1,
    SimplSharpString = 2,
    Short = 3,
    UShort = 4,
    Int = 5,
    UInt = 6,
}

public enum Errors
{
    Success = 0,
    ModuleNotFound = 1,
    ErrorOpeningModule = 2,
    InvalidModule = 3,
    ErrorWritingHeaderFileNamespaces = 4,
    ErrorWritingHeaderFileComment = 5,
    ErrorWritingHeaderFileStructs = 6,
    ErrorWritingHeaderFileClassFunctions = 7,
    ErrorWritingHeaderFileVariables = 8,
    ErrorWritingHeaderFileProperties = 9,
    ErrorWritingHeaderFileEvents = 10,
    ErrorWritingHeaderFileDelegates = 11,
}
