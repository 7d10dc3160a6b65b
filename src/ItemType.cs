/// <summary>
/// What one cell of a block lane holds. None is Nothing under another name: an empty cell.
/// </summary>
public enum ItemType
{
    Nothing,
    None = Nothing,
    Train,
    SlantTrain,
    Barigade
}
