/*
 * Plain data holder describing one bill type: its name, code prefix, numeric type, permission
 * offset and base type string. Each property reads and writes its own private field with no
 * checks, so the strings stay null and BillType stays 0 until set.
 */
namespace CarpaServer.Utils.Proxy
{
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

/// <summary>
/// 单据属性
/// </summary>
public class BillTypePropert
{
	private String _BillTypeName;
	private String _BillCodePrefix;
	/// <summary>
	/// The only non-string field; it defaults to 0.
	/// </summary>
	private int _BillType;
	private String _PowerShift;
	private String _BaseString;
	
	public String BillTypeName {
		get {return _BillTypeName;} 
		set {_BillTypeName = value;} 
	}
	
	public String BillCodePrefix {
		get {return _BillCodePrefix;} 
		set {_BillCodePrefix = value;} 
	}
	
	public int BillType {
		get {return _BillType;} 
		set {_BillType = value;} 
	}
	
	/// <summary>
	/// 权限偏移
	/// </summary>
	public String PowerShift {
		get {return _PowerShift;} 
		set {_PowerShift = value;} 
	}
	
	/// <summary>
	/// 基础单据类型
	/// </summary>
	public String BaseString {
		get {return _BaseString;} 
		set {_BaseString = value;} 
	}
	
}
}
