// Stand-in for the string guard that hides the program's own texts. It decodes nothing: the text it
// returns is made from the key alone, so distinct keys stay distinct.
public static class CallerGuard
{
	public static string du(int n)
	{
		return "du" + n.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
