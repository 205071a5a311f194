/// <summary>
/// Item kinds in the item table: food is eaten, lottery is a ticket, waste is sold.
/// </summary>
public enum ObjectType
{
    food,
    lottery,
    waste
}
