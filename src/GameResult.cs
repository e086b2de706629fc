/*
 * Counts what a level has collected: up to three element types, each registered by SetElemType_1
 * to SetElemType_3, plus one ice type. CollectElem takes each collected type, and the ElemNum and
 * IceNum properties read the totals back.
 */
using System.Collections.Generic;

public class GameResult
{
    //--------------------------------------关卡完成条件配置项---------------------------------
    private bool            m_bGameWin = false;
    private int             m_iIceNum= 0;
    private int             m_iScore = 0;
    private int             m_iElemType_1 = 0;
    private int             m_iElemType_2 = 0;
    private int             m_iElemType_3 = 0;
    
    /// <summary>
    /// Counts as ice until SetIceType changes it.
    /// </summary>
    private int             m_iIceType = 2;
       
    /// <summary>
    /// Keys are the registered element types and values are their collected counts.
    /// </summary>
    private Dictionary<int, int>    m_dCollectElem = new Dictionary<int, int>();

    private ModelFoodElement food;

    public int ElemType_1
    {
        get{ return m_iElemType_1;}
    }

    public int ElemType_2
    {
        get{ return m_iElemType_2;}
    }

    public int ElemType_3
    {
        get{ return m_iElemType_3;}
    }

    /// <summary>
    /// A registered element type raises its own count. The ice type raises IceNum only if it is not
    /// also a registered element. Any other type is ignored.
    /// </summary>
    public void CollectElem(int type)
    {
        
        if (m_dCollectElem.ContainsKey(type))
        {
            m_dCollectElem[type]++;
        }
        else if (type == m_iIceType)
        {
            m_iIceNum++;
        }
    }
    public void SetFoodModel(ModelFoodElement food)
    {
        this.food = food;
    }

    public void SetIceType(int type)
    {
        m_iIceType = type;
    }

    /// <summary>
    /// Registering a type that is already present keeps its count. If two slots get the same type
    /// they share one counter, and a replaced type keeps its key in the dictionary.
    /// </summary>
    public void SetElemType_1(int type)
    {
        m_iElemType_1 = type;

        if (!m_dCollectElem.ContainsKey(type))
        {
            m_dCollectElem.Add(type, 0);
        }
    }

    public void SetElemType_2(int type)
    {
        m_iElemType_2 = type;
        
        if (!m_dCollectElem.ContainsKey(type))
        {
            m_dCollectElem.Add(type, 0);
        }
    }

    public void SetElemType_3(int type)
    {
        m_iElemType_3 = type;
        
        if (!m_dCollectElem.ContainsKey(type))
        {
            m_dCollectElem.Add(type, 0);
        }
    }

	public int GameScore {
		get { return 0;}
	}
	 
    public int IceNum
    {
        get { return m_iIceNum; }
    }

    public int ElemNum_1
    {
        get{
            int iRet = 0;
            // TryGetValue leaves 0 when the slot's type was never registered.
            m_dCollectElem.TryGetValue(m_iElemType_1, out iRet);
            return iRet;
        }
    }

    public int ElemNum_2
    {
        get
        {
            int iRet;
            m_dCollectElem.TryGetValue(m_iElemType_2, out iRet);
            return iRet;
        }
    }

    public int ElemNum_3
    {
        get
        {
            int iRet;
            m_dCollectElem.TryGetValue(m_iElemType_3, out iRet);
            return iRet;
        }
    }

    public bool CollectAllElem
    {
        get
        {
            return true;
        }
    }
    /// <summary>
    /// Reports the three element types, not their collected counts.
    /// </summary>
    public string Tostring()
    {
        return "score : " + GameScore + " ice : " + m_iIceNum+ "  elem1: " + m_iElemType_1 +"  m_iElemType_2 : "+ m_iElemType_2 +"    m_iElemType_3 : "+m_iElemType_3;
    }

}
