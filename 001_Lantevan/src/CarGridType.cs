public enum CarGridType
{
    Common
}
