using UnityEngine;

/// <summary>
/// Process-wide static switches read by other code at run time; the non-readonly fields can be
/// changed while the game runs.
/// </summary>
public static class Build_Set
{
    /// <summary>
    /// 是否监测版本信息
    /// </summary>
    public static bool is_check_version_def_huck = false;
    /// <summary>
    /// 是否收费开启
    /// </summary>
    public static bool is_open_charge = false;
	/// <summary>
	/// 是否开启本地推送
	/// </summary>
	public static bool is_open_local_push = true;
	/// <summary>
	/// 服务器测试code地址
	/// </summary>
	public static readonly string server_test_code_key = "test_2_android_code";
	/// <summary>
	/// 本地记录当前设备的版本信息 用来查看在测试阶段要不要重置 并且 如果key非空 说明正在测试阶段
	/// </summary>
	public static readonly  string device_version_key = "theEndOfHopeVersion_test8_7";
	/// <summary>
	///  进度key
	/// </summary>
	public static  string cur_package_rank_key = "baseCityLevel";
	/// <summary>
	/// 是否是高级号
	/// </summary>
	public static bool gb_is_high_lv_account = false;
	/// <summary>
	/// 当前设备的类型 只因为不同的设备要执行不同的代码
	/// </summary>
	public static  device_type cur_device_type = device_type.MOBILE;
	/// <summary>
	/// 当前游戏执行的语言
	/// </summary>
	public static  LANGUAGE_CHOOSE cur_language;
	/// <summary>
	/// 当前设备的细分类型
	/// </summary>
	public static device_sub_type cur_device_sub_type;
	/// <summary>
	/// 血量数量
	/// </summary>
	public static int blood_level = 5;
}
