/// <summary>
/// Marks a field that must be set in the scene.
/// </summary>
public class RequiredAttribute : System.Attribute
{
}
