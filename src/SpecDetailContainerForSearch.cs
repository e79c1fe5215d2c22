/// <summary>
/// スプリング詳細情報取得用ContainerForSearch
/// DB取得後SearchWindowに描画
/// </summary>
public class SpecDetailContainerForSearch
{

    public void SpecDetailContainer() {
    }

    /// <summary>
    ///  仕様No
    /// </summary>
	private string specNo;
    /// <summary>
    /// 外径
    /// </summary>
	private float diameterOutside;
    /// <summary>
    /// 全長
    /// </summary>

    private float springLength;
    /// <summary>
    /// (バネレート)											
    /// </summary>

    private float kgfmm;
    /// <summary>
    /// たわみ(F)(100%)											
	/// </summary>
    private float maxDeflection;
	/// <summary>
	/// たわみ(F)(50%)
	/// </summary>
	private float fmm50;
	/// <summary>
	/// たわみ(F)(30%)
	/// </summary>
	private float fmm30;

    #region getset群
    /// <summary>
    /// specNo has no initializer, so SpecNo returns null until it is set. SpecDetailContainer
    /// starts with an empty string instead.
    /// </summary>
    public string SpecNo {
        get {
            return specNo;
        }

        set {
            specNo = value;
        }
    }

    public float DiameterOutside {
        get {
            return diameterOutside;
        }

        set {
            diameterOutside = value;
        }
    }

    public float SpringLength {
        get {
            return springLength;
        }

        set {
            springLength = value;
        }
    }

    public float Kgfmm {
        get {
            return kgfmm;
        }

        set {
            kgfmm = value;
        }
    }

    /// <summary>
    /// Stored as a float, like Fmm50 and Fmm30 below. All numeric fields read zero until they are
    /// set.
    /// </summary>
    public float MaxDeflection {
        get {
            return maxDeflection;
        }

        set {
            maxDeflection = value;
        }
    }

	/// <summary>
	/// The setters store values as given, with no range check, so zero or negative deflections pass
	/// through.
	/// </summary>
	public float Fmm50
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

	public float Fmm30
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
}
