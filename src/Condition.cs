/// <summary>
/// Internal enum of five implicitly numbered cases, zero through four.
/// </summary>
internal enum Condition
{
    InArray,
    InObject,
    NotAProperty,
    Property,
    Value
}
