using System.Reflection;

/// 事件
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class EventBase
{
 	private string _type;
 	
 	public EventBase( string type )
 	{
 		// The type is set only here, since its setter is private.
 		_type = type;
 	}
 	
 	public string type
	{
		get{return _type;}
		private set{_type = value;}
	}

	//	for debug to print value for this
	public override string ToString ()
	{
		return string.Format ("[EventBase: type={0}]", type);
	}
}
