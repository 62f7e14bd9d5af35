/// <summary>
/// Callback receiving a raw byte array together with a separate int length.
/// </summary>
public delegate void OnResultDelegate(byte[] result, int length);
