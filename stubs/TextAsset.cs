// Stand-in for Unity's engine (not Unity's code): a text resource.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		private string		m_strText;
		
		public TextAsset( string text )
		{
			m_strText = text;
		}
		
		public string text { get { return ( m_strText ); } }
	}
}
