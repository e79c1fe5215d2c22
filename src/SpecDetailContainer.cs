/// <summary>
/// スプルング詳細用コンテナ
/// </summary>
public class SpecDetailContainer
{
    
    /// <summary>
    /// Starts as an empty string rather than null, while the float fields start at zero.
    /// </summary>
    private string specNo = string.Empty;

    // 外径												
    private float diameterOutside;

    // 内径												

    private float diameterInside;

    //全長												

    private float springLength;

    //バネレート											

    private float lmin;

    //バネレート	

    private float nmm;

    //バネレート											

    private float kgfmm;

    //たわみ(F)(100%) -100->Fmm100	

    private string fmm100;

    //たわみ(F)(50%) -100->Fmm100												

    private string fmm50;

    //たわみ(F)(30%) -100->Fmm100												

    private string fmm30;

    #region getset群
    /// <summary>
    /// Plain get and set pairs with no validation or conversion. The floats read zero and the three
    /// deflection strings read null until set.
    /// </summary>
    public string SpecNo
    {
        get
        {
            return specNo;
        }

        set
        {
            specNo = value;
        }
    }

    public float DiameterOutside
    {
        get
        {
            return diameterOutside;
        }

        set
        {
            diameterOutside = value;
        }
    }

    public float DiameterInside
    {
        get
        {
            return diameterInside;
        }

        set
        {
            diameterInside = value;
        }
    }

    public float SpringLength
    {
        get
        {
            return springLength;
        }

        set
        {
            springLength = value;
        }
    }

    /// <summary>
    /// Lmin, Nmm and Kgfmm are separate fields. Nothing here computes one from another.
    /// </summary>
    public float Lmin
    {
        get
        {
            return lmin;
        }

        set
        {
            lmin = value;
        }
    }

    public float Nmm
    {
        get
        {
            return nmm;
        }

        set
        {
            nmm = value;
        }
    }

    public float Kgfmm
    {
        get
        {
            return kgfmm;
        }

        set
        {
            kgfmm = value;
        }
    }

    /// <summary>
    /// The deflection values are kept as strings here, while SpecDetailContainerForSearch keeps its
    /// deflection values as floats.
    /// </summary>
    public string Fmm100
    {
        get
        {
            return fmm100;
        }

        set
        {
            fmm100 = value;
        }
    }

    public string Fmm50
    {
        get
        {
            return fmm50;
        }

        set
        {
            fmm50 = value;
        }
    }

    public string Fmm30
    {
        get
        {
            return fmm30;
        }

        set
        {
            fmm30 = value;
        }
    }
    #endregion
    /// <summary>
    /// One shared instance, created when the class is first used and reachable only inside this
    /// assembly. The reference can't be replaced, but any code there can change its properties.
    /// </summary>
    internal static readonly SpecDetailContainer specDetail = new SpecDetailContainer();
}
