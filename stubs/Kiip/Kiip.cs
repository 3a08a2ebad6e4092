// Stand-in for the Kiip rewards SDK: the content type its listeners receive.
public class Kiip
{
	public class Content
	{
	}
}
