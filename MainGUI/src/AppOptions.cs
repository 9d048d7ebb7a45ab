/*
 * Keeps named, typed options in a singleton created on first access, and stores their values in an
 * XML file under the roaming application-data folder, optionally inside company and app
 * subfolders. Callers register each option with AddOption before Load, because Load first runs
 * CreateFile. CreateFile drops file nodes whose names are not registered and adds registered
 * options that are missing, using their defaults. Load then parses each stored value by its
 * option's type into the shared Option_Key objects. Save writes the current values back into the
 * matching nodes.
 */
using System;
using System.IO;
using System.Xml;
using NLog;
using System.Collections.Generic;
using System.Linq;

public class AppOptions
{
	/// <summary>
	/// 변수들
	/// </summary>
    private static Logger logger = LogManager.GetCurrentClassLogger();
	/// <summary>
	/// These static fields are reset by the constructor, which runs on the first access to
	/// Instance, so assignments take effect only after that access.
	/// </summary>
	public static string BasePath;	/// 저장되는 기본 경로(C:\Users\{user}\AppData\Roaming)
	public static string CompanyName;	/// 회사명
	public static string AppName;	/// 프로그렘명 (ex.Autotuning GUI, MainGUI)
	public static string FileName;	/// 옵션 파일명

	private static AppOptions instance = null;
	/// <summary>
	/// GetOption returns these same objects, so values that Load writes are seen by every holder of
	/// the key.
	/// </summary>
	private Dictionary<string, Option_Key> dictOptions = new Dictionary<string, Option_Key>();
	
    protected AppOptions()
    {
		#region 초기값
		BasePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		CompanyName = "";
		AppName = "";
		FileName = "options.xml";
		#endregion
    }
    public static AppOptions Instance
    {
        get
        {
            if (instance == null)
				instance = new AppOptions();

            return instance;
        }
    }

#region 속성

	/// <summary>
	/// 파일경로
	/// </summary>
	public static string FolderPath
	{
		get
		{
			string ret = BasePath;
			// Empty names are skipped, so with both empty the file sits directly in the roaming
			// folder as options.xml.
			if (CompanyName.Length > 0)
				ret = Path.Combine(ret, CompanyName);
			if (AppName.Length > 0)
				ret = Path.Combine(ret, AppName);
			
			return ret;
		}
	}

	/// <summary>
	/// 파일명 for Full Path
	/// </summary>
	public static string FilePath
	{
		get
		{
			return Path.Combine(FolderPath, FileName);
		}
	}
#endregion

	
	/// <summary>
	/// 옵션 추가 함수
	/// </summary>
	/// <param name="name">옵션 변수명</param>
	/// <param name="opt">옵션 (기본값, 변수형태, Config에서 설정 가능 여부)</param>
	public void AddOption(string name, Option_Key opt)
	{
		// The indexer replaces an earlier option of the same name instead of throwing.
		this.dictOptions[name] = opt;
	}

	/// <summary>
	/// 등록된 옵션 이름들 (the options dialog lists the configurable ones)
	/// </summary>
	public ICollection<string> Names
	{
		// This is the dictionary's live key collection, so it reflects later AddOption calls.
		get { return dictOptions.Keys; }
	}

	/// <summary>
	/// 옵션 개별 조회 함수
	/// </summary>
	/// <param name="name">option name</param>
	/// <returns></returns>
	public Option_Key GetOption(string name)
	{
		Option_Key retVal;
		if (dictOptions.TryGetValue(name, out retVal))
			return retVal;
		
		logger.Debug("OPTION KEY={0} : it's NOT existed option key.", name);
		// Unknown names get the shared placeholder whose Exist is false, so callers test Exist
		// rather than null.
		return Option_Key.EmptyOptionKey;
	}


	/// <summary>
	/// 옵션 파일 Loading 함수
	/// </summary>
	/// <returns></returns>
	public void Load()
	{
		// 1. 시스템 옵션 파일 없으면 생성
		CreateFile();

		// 2. xml 파일 로딩
		XmlDocument xdoc = new XmlDocument();
		// Clearing the resolver stops loading from fetching external DTDs or entities that the
		// file names.
		xdoc.XmlResolver = null;
		string filePath = FilePath;
		try
		{
			xdoc.Load(filePath);
			XmlNodeList	options = xdoc.SelectNodes("/options/option");
			if(options.Count > 0)
			{
				foreach (XmlNode node in options)
				{
					XmlNode key = node.SelectSingleNode("name");
					XmlNode value = node.SelectSingleNode("value");
					
					// Nodes without a name child, or with an unregistered name, map to the
					// placeholder and are skipped.
					Option_Key opt = key != null ? GetOption(key.InnerText) : Option_Key.EmptyOptionKey;
					if (opt.Exist)
					{
						int iVal;
						bool bVal;
						// Only string, int and bool are parsed; text that fails to parse, such as
						// "abc" for an int, keeps the current value.
						if (opt.Type.Equals(typeof(string)))
							opt.Value = value.InnerText;
						else if (opt.Type.Equals(typeof(int)))
						{
							if (Int32.TryParse(value.InnerText, out iVal))
								opt.Value = iVal;
						}
						else if (opt.Type.Equals(typeof(bool)))
						{
							if (Boolean.TryParse(value.InnerText, out bVal))
								opt.Value = bVal;
						}
					}
				}
			}
		}
		catch (XmlException e)
		{
			// XML errors and a missing file are only logged, leaving values unchanged; other
			// exceptions propagate.
			logger.Error("Failed to load Option file. Message is : {0}", e.Message);
		}
		catch (FileNotFoundException e)
		{
			logger.Error("Failed to load Option file. Message is : {0}", e.Message);
		}
				
		return;
	}

	/// <summary>
	/// 옵션 파일 Saving 함수
	/// </summary>
	/// <returns></returns>
	public Boolean Save()
	{
		// Only value nodes already in the file are updated, so an option needs a node written by
		// CreateFile first.
		XmlDocument xdoc = new XmlDocument();
		xdoc.XmlResolver = null;
		string filePath = FilePath;

		try
		{
			xdoc.Load(filePath);
			XmlNodeList	options = xdoc.SelectNodes("/options/option");
			
			if(options.Count > 0)
			{
				foreach (XmlNode node in options)
				{
					XmlNode key = node.SelectSingleNode("name");
					XmlNode value = node.SelectSingleNode("value");
					
					Option_Key opt = key != null ? GetOption(key.InnerText) : Option_Key.EmptyOptionKey;
					// ToString writes a bool as True or False, which Boolean.TryParse accepts on
					// the next Load.
					if (opt.Exist)
						value.InnerText = opt.Value.ToString();
					
				}
			}
			
			xdoc.Save(filePath);
		}
		catch (XmlException e)
		{
			logger.Error("Failed to save Option file. Message is : {0}", e.Message);
			// Returns false on XML or I/O failure and true once the file is written.
			return false;
		}
		catch (IOException e)
		{
			logger.Error("Failed to save Option file. Message is : {0}", e.Message);
			return false;
		}

		return true;
	}

	/// <summary>
	/// Ensures the folder and file exist, then brings the file's option nodes into line with the
	/// registered options.
	/// </summary>
	private void CreateFile()
	{
		// Check and Create Folder
		if (!Directory.Exists(FolderPath))
			Directory.CreateDirectory(FolderPath);
		
		string filePath = FilePath;
		if(!File.Exists(filePath))
		{
			XmlDocument xdoc = new XmlDocument();
			// A new file holds only the declaration and an empty options root, so the load below
			// finds /options.
			XmlNode declaration = xdoc.CreateXmlDeclaration("1.0", "utf-8", null);	// declartion 태그 자동 생성
			xdoc.AppendChild(declaration);
			XmlNode rootNode = xdoc.CreateElement("", "options", "");
			xdoc.AppendChild(rootNode);
			xdoc.Save(filePath);
		}
		
		// option만 추가, 수정 and 사라진 것 제거
		try
		{
			// Scans the list and returns the first option node whose name text matches exactly, or
			// null.
			Func<XmlNodeList, string, XmlNode> findNodeWithKeyName = delegate(XmlNodeList lst, string keyname)
			{
				foreach (XmlNode opt in lst)
				{
					XmlNode optName = opt.SelectSingleNode("name");
					if(optName != null && optName.InnerText.Equals(keyname))
						return opt;
				}

				return null;
			};

			XmlDocument xdoc = new XmlDocument();
			xdoc.XmlResolver = null;
			
			xdoc.Load(filePath);
			XmlNode	root = xdoc.SelectSingleNode("/options");
			
			// 1. 기존 xml 파일중 option이 없으면 삭제
			foreach (XmlNode node in root.SelectNodes("option").Cast<XmlNode>().ToList())
			{
				// The node list was copied with ToList, so removing children does not disturb this
				// loop.
				XmlNode key = node.SelectSingleNode("name");
				if (key != null && !this.dictOptions.ContainsKey(key.InnerText))
					root.RemoveChild(node);
			}

			// 2. option들 들록 또는 갱신
			foreach (string name in this.dictOptions.Keys)
			{
				Option_Key opt = this.dictOptions[name];
				// The list is queried again for each name, so nodes appended earlier in the loop
				// are found too.
				XmlNodeList lst = root.SelectNodes("option");
				XmlNode existNode = findNodeWithKeyName(lst, name);
						
				if (existNode == null)
				{
					XmlElement newNode = xdoc.CreateElement("option");
					existNode = root.AppendChild(newNode);
				}

				XmlNode varName = existNode.SelectSingleNode("name");
				if (varName == null)
					varName = existNode.AppendChild(xdoc.CreateElement("name"));
				varName.InnerText = name;

				// An existing value is kept so saved settings survive; only a missing value gets
				// the registered default.
				if (existNode.SelectSingleNode("value") == null)
				{
					XmlNode varValue = xdoc.CreateElement("value");
					varValue.InnerText = opt.Value.ToString();
					existNode.AppendChild(varValue);
				}
				
				XmlNode varType = existNode.SelectSingleNode("type");
				if (varType == null)
					varType = existNode.AppendChild(xdoc.CreateElement("type"));
				// Type (for example System.Int32) and the config flag are overwritten on every run
				// to follow the current registration.
				varType.InnerText = opt.Type.ToString();
					
				XmlNode varConfig = existNode.SelectSingleNode("config");
				if (varConfig == null)
					varConfig = existNode.AppendChild(xdoc.CreateElement("config"));
				varConfig.InnerText = opt.Configurable.ToString();
			}

			xdoc.Save(filePath);
		}
		catch (XmlException e)
		{
			logger.Error("Failed to save Option file. Message is : {0}", e.Message);
		}
	}
}

/// <summary>
/// Holds one option's type, default, configurable flag and mutable current value; Exist tells
/// registered keys apart from the placeholder.
/// </summary>
public class Option_Key
{
	/// <summary>
	/// 변수들
	/// </summary>
	private readonly Boolean bExist;
	private readonly Type _type;
	private readonly object init_value;
	private readonly Boolean _bConfigurable;
	
	private object _value;


	/// <summary>
	/// 생성자
	/// </summary>
	protected Option_Key()
	{
		bExist = false;
		_type = null;
		init_value = null;
		_bConfigurable = false;
		// The placeholder's value is a boxed int 0, so Integer reads 0, while Boolean and String
		// fall back to false and "".
		_value = 0;
	}
	
    public Option_Key(object val, Type type, Boolean bConfig = true)
    {
		bExist = true;
		_type = type;
		init_value =  val;
		_bConfigurable = bConfig;
		_value = val;
    }
	
	public Boolean Exist
	{
		get { return bExist; }
	}

	public Type Type
	{
		get { return _type; }
	}

	public Boolean Configurable
	{
		get { return _bConfigurable; }
	}

	public object Value
	{
		// The setter accepts any object without checking it against Type.
		set { _value = value; }
		get { return _value;  }
	}

	public Boolean Boolean
	{
		get
		{
			// Returns false when the stored value is not a bool, for example after a string was
			// assigned.
			return _value.GetType() == typeof(Boolean) ? (Boolean)_value : false;
		}
		set { _value = value; }
		
	}
	public int Integer
	{
		get
		{
			return _value.GetType() == typeof(int) ? (int)_value : 0;
		}
		set { _value = value; }
		
	}
	public string String
	{
		get
		{
			return _value.GetType() == typeof(string) ? (string)_value : "";
		}
		set { _value = value; }
		
	}
	
	/// <summary>
	/// Every failed lookup shares this instance, so a write to its Value is seen by all later
	/// failed lookups.
	/// </summary>
	public static Option_Key EmptyOptionKey = new Option_Key();
	
}

/// <summary>
/// Exposes a revision label as a public static string that can be read without an instance.
/// </summary>
public class SVN_RevisionNo
{
	/// <summary>
	/// Constructor
	/// </summary>
	public SVN_RevisionNo()
	{
	}
	
	public static string PROJECT_REVISION_INFO = "1012";
}
