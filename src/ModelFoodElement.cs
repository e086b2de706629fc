/// <summary>
/// Row of the food element table (107).
/// </summary>
public class ModelFoodElement
{
}
