/// <summary>
/// An int kept masked in memory so a memory editor cannot find the plain value, with the checksum
/// the server checks it against.
/// </summary>
public class SafeInteger
{
	private static readonly System.Random _random = new System.Random();

	private readonly int _mask;
	private readonly int _masked;
	private readonly int _checkSum;

	public SafeInteger(int value, int checkSum)
	{
		_mask = _random.Next();
		_masked = value ^ _mask;
		_checkSum = checkSum;
	}

	public int value
	{
		get { return _masked ^ _mask; }
	}

	public int checkSum
	{
		get { return _checkSum; }
	}

	/// <summary>
	/// The value for labels; a value that no longer matches its checksum shows as 0.
	/// </summary>
	public int displayValue
	{
		get { return value == _checkSum ? value : 0; }
	}
}
