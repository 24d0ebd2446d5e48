/// <summary>
/// What PlayerBody needs to load the figure of one slot.
/// </summary>
public class FigureInfo
{
	public int		m_nFigureID;
	public string		m_strFigureRes;
	public string		m_strIdleAni;
}
