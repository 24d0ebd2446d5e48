/// <summary>
/// A figure worn in one item slot of the body.
/// </summary>
public abstract class BodyFigure
{
	private int		m_nFigureID;
	private StaticData.EItemType	m_eBodyType;
	private string		m_strBodyRes;
	
	private bool		m_bBodyCreated = false;
	
	public BodyFigure( int nFigureID, StaticData.EItemType eBodyType, string strBodyRes )
	{
		m_nFigureID = nFigureID;
		m_eBodyType = eBodyType;
		m_strBodyRes = strBodyRes;
	}
	
	public int FigureID { get { return ( m_nFigureID ); } }
	
	public StaticData.EItemType BodyType { get { return ( m_eBodyType ); } }
	
	public string BodyRes { get { return ( m_strBodyRes ); } }
	
	public abstract bool BodyReady{ get; }
	
	/// <summary>
	/// The flag makes repeated calls create the body only once until DestroyFigure.
	/// </summary>
	public void CreateFigure()
	{
		if( !m_bBodyCreated )
		{
			m_bBodyCreated = true;
			CreateBody();
		}
	}
	
	public void DestroyFigure()
	{
		if( m_bBodyCreated )
		{
			DestroyBody();
			m_bBodyCreated = false;
		}
	}
	
	public void ReleaseFigure()
	{
		ReleaseBody();
	}
	
	protected abstract void CreateBody();
	
	protected abstract void DestroyBody();
	
	protected abstract void ReleaseBody();
}
