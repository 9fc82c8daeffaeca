/// <summary>
/// Task categories as the server numbers them, from 1.
/// </summary>
public enum TaskCategory
{
    Main = 1
}
