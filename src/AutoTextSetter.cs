/*
 * Loads text from Resources TextAssets and shows it on a tk2dTextMesh, a uGUI Text, or both, on
 * the same object, with paging. Awake or Init caches the components and loads page 0. NextPage and
 * PrevPage move mCurrentPage and reload. Each load builds a path from textFileName, the page and a
 * language folder chosen through LanguageManager, then writes the result to whichever components
 * are present.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AutoTextSetter : MonoBehaviour {

	/// <summary>
	/// Writes only to the uGUI Text, so one must already be cached.
	/// </summary>
	public string DynamicText { set { mText.text = value;} }

	private const string RootPath = "Text/";
	[SerializeField]
	private	string				textFileName;
	[SerializeField]
	private	int					pageNum;
	[SerializeField]
	private	bool				isLoop;
	[SerializeField]
	private	bool				isNoLocalization = false;

	[SerializeField]
	[Header("アンダーバーをつけない")]
	private	bool				isNotUnderBar = false;

	[SerializeField]
	[Header("二桁の場合")]
	private	bool				isDual = false;

	[SerializeField]
	[Header("アメリカ英語以外の時ローカライズしない場合")]
	private	bool				isNoUSANoLocalization = false;

	[SerializeField]
	[Header("アメリカ英語以外の時ローカライズがあった場合")]
	private	bool				isOtherNoLocalization = false;

	private	tk2dTextMesh		mTextMesh;
	private	Text 				mText;
	private	int					mCurrentPage;



	/// <summary>
	/// Loads the asset at the exact path given; a missing asset logs an error and returns null,
	/// which LoadText still passes on to the components.
	/// </summary>
	public static string GetText(string path)
	{
		TextAsset asset = Resources.Load (path) as TextAsset;
		if(asset == null)
		{
			Debug.LogError ("Missing:"+ path);
			return null;
		}
		return asset.text;
	}

	/// <summary>
	/// Builds Text/&lt;jp|en&gt;/path and adds a page suffix only when pageMax is above 1; e.g.
	/// path help, page 3, pageMax 5, two digits, Japanese gives Text/jp/help_03. The jp folder is
	/// also used for other languages when isNotUSA is passed and LanguageManager reports non-USA.
	/// OtherLocalize adds Bass3Define.ChangeText for languages other than Japanese when they are
	/// not USA English.
	/// </summary>
	public static string GetLocalizationText(string path, int page, int pageMax, bool IsNotUnderBar = false, bool IsDigit = false, bool isNotUSA = false, bool OtherLocalize = false)
	{
		string localizePath = "en/";
		if (LanguageManager.Instance.inLanguage == SystemLanguage.Japanese) {
			localizePath = "jp/";
		} else if (LanguageManager.Instance.inLanguage != SystemLanguage.Japanese && isNotUSA == true && LanguageManager.Instance.IsNotUSA == true) {
			localizePath = "jp/";
		}
		string usePath = (RootPath + localizePath) + path;

		string format = IsDigit ? "D2" : "D1";
		//ページ要素がある場合の分岐

		if(pageMax > 1)
		{
			if( IsNotUnderBar )
			usePath += page.ToString(format);
			else
			usePath = usePath + "_" + page.ToString (format);
		}

		if (OtherLocalize == true && LanguageManager.Instance.inLanguage != SystemLanguage.Japanese && LanguageManager.Instance.CheckUSAEnglish() == false) {
			usePath += Bass3Define.ChangeText;
		}


		TextAsset asset = Resources.Load (usePath) as TextAsset;
		if(asset == null)
		{
			Debug.LogError ("Missing:"+ usePath);
			return null;
		}

		return asset.text;
	}

	void Awake()
	{
		// Init is skipped once components are cached, for example by an earlier Init or LoadText
		// call, so page 0 does not overwrite text already set.
		if( mTextMesh == null && mText == null)
		{
			Init();
		}
	}

	public void Init()
	{
		mTextMesh = gameObject.GetComponent<tk2dTextMesh>();
		mText = gameObject.GetComponent<Text>();
		LoadText ( 0 );
	}

	/// <summary>
	/// Moving past the last page wraps to 0 when isLoop is set, otherwise stays on the last page;
	/// e.g. pageNum 3 at page 2 goes to 0 or stays at 2.
	/// </summary>
	public void NextPage()
	{
		mCurrentPage++;
		if (mCurrentPage >= pageNum)
		{
			if (isLoop == true)
			{
				mCurrentPage = 0;
			}
			else
			{
				mCurrentPage = pageNum - 1;
			}
		}
		LoadText( mCurrentPage );
	}

	public void PrevPage()
	{
		mCurrentPage--;
		if (mCurrentPage < 0)
		{
			if (isLoop == true)
			{
				mCurrentPage = pageNum - 1;
			}
			else
			{
				mCurrentPage = 0;
			}
		}

		LoadText( mCurrentPage );
	}

	/////////////////////////////////////////////////
	/// information
	////////////////////////////////////////////////
	public int CurrentPage { get { return mCurrentPage; }}
	public int PageNum	{ get { return pageNum; }}
	public bool IsLasPage { get { return mCurrentPage == pageNum-1; }}

	/// <summary>
	/// Reuses the file name stored by the last successful LoadText or setTextFileName.
	/// </summary>
	public void LoadText(int page){
		LoadText (page, textFileName);
	}



	/// <summary>
	/// Loads the text.
	/// </summary>
	public void LoadText(int page, string readFile) {

		// A null or empty file name leaves both the shown text and textFileName unchanged.
		if (readFile == null || readFile == string.Empty) {
			//テキストなしで設定するのはダメ
			return;
		}


		if( mTextMesh == null && mText == null)
		{
			mTextMesh = gameObject.GetComponent<tk2dTextMesh>();
			mText = gameObject.GetComponent<Text>();
			//mTextMeshつきがくっついていないとだめ
			if( mTextMesh == null && mText == null)
			{
				return;
			}
		}

		// Stored so that later page changes reload from this file.
		textFileName = readFile;
		string usingtext = string.Empty;
		// Unlocalized text ignores the page number.
		if( isNoLocalization )
		{

			usingtext = GetText( textFileName );
		}
		else
		{
			usingtext = GetLocalizationText( textFileName, page, pageNum, isNotUnderBar, isDual, isNoUSANoLocalization, isOtherNoLocalization);
		}
		SetText(usingtext);

	}


	private void SetText(string text)
	{
		if( mTextMesh )
		{
			mTextMesh.text = text;
			mTextMesh.ForceBuild ();
		}
		if( mText )
		{
			mText.text = text;
		}
	}

	//NcAltだと正常動作しないので追加
	public void DirectSetText(string text)
	{
		if( mTextMesh )
		{
			mTextMesh.text = text;
			mTextMesh.ForceBuild ();
		}
		if( mText )
		{
			mText.text = text;
		}
	}

	/// <summary>
	/// Sets the text file name.
	/// </summary>
	/// <param name="textName">Text name.</param>
	/// <param name="index">Index.</param>
	public void setTextFileName(string textName, int index) {
		// LoadText(index) does not change mCurrentPage, so NextPage continues from the page number
		// it held before.
		textFileName = textName;
		LoadText (index);
	}

	/// <summary>
	/// Sets the color of the text.
	/// </summary>
	/// <param name="color">Color.</param>
	public void SetTextColor(Color color){
		if( mTextMesh )
		{
			mTextMesh.color = color;
		}
		if( mText )
		{
			mText.color = color;
		}
	}
}
