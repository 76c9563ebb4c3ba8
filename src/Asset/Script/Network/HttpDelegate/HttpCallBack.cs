/*
 * Declares a callback delegate taking an integer code and a string result.
 */
namespace HttpDelegate
{
	public delegate void HttpCallBack(int code, string result);
}
