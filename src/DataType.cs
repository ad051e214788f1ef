public enum DataType
{
    Int,
    Str
}
