/*
 * Holds the default Chinese interface text for the program in one static class. A string array of
 * key names is handed out by GetKeyNames, and its keys are spelled like the public static
 * properties further down, such as 借款 or 日息. Each property is get-only and returns a private
 * static field with the same name plus a leading underscore, so callers always read whatever value
 * that field holds. Some values carry leading or trailing spaces, colons, arrows or embedded line
 * breaks so they can be joined to other text or shown as multi-line messages.
 */
namespace ELLADOR.KeepMoney.Util
{
    /// <summary>
    ///语言加载工具
    /// </summary>
    public class LanguageUtil
    {
		/// <summary>
		/// Key strings spelled exactly like the property names, so a key can be paired with the
		/// property of the same name. The order here does not follow the field or property order
		/// below: for example 此行已有使用记录_无法删除 comes before 此行已有使用记录_无法编辑 here, while the fields list
		/// them the other way round.
		/// </summary>
		static string[] keyNames = {
			"分期付款_定期收益",
			"钱袋有未完成的定期账务_无法禁用",
			"默认钱袋不能禁用",
			"钱袋已停用_无法编辑",
			"确定要合并群组记录吗",
			"借款",
			"贷款",
			"时间管理",
			"请输入类别名称",
			"日息",
			"周息",
			"月息",
			"年息",
			"此行已有使用记录_无法删除",
			"此行已有使用记录_无法编辑",
			"于",
			"余额",
			"信用额",
			"当前页面合计",
			"语言文件加载失败",
			"摘要",
			"金额",
			"提醒",
			"备注",
			"完成",
			"更新",
			"从",
			"到",
			"文件无法访问_可能文件已移除",
			"功能不支持",
			"缺乏支出群组_无法导入消费明细",
			"缺乏收入群组_无法导入收入明细",
			"选择语言",
			"支持多种格式的数据导入导出",
			"数据导入",
			"数据导出",
			"数据导入导出",
			"在这里你可以选择另一种用户界面语言",
			"按日期排序",
			"按优先级排序",
			"移除提醒",
			"移除标记",
			"新增标记",
			"添加标记",
			"标记",
			"标记为已完成",
			"删除记录",
			"编辑查看记录",
			"添加记录",
			"删除群组",
			"编辑群组",
			"添加群组",
			"最近账单日",
			"最近一个月",
			"最近一个星期",
			"逾期账务",
			"定期账务",
			"默认钱袋不能删除",
			"启用",
			"禁用",
			"设置用来存储收入与支出的账户",
			"钱袋配置",
			"操作不可逆_是否继续",
			"此操作将移除已生成的定期账务记录",
			"是否保存数据库",
			"首次使用KeepMoney是否新建数据库",
			"日期时间",
			"日期",
			"日期星期",
			"当前格式",
			"在支出数值前显示负号",
			"在收入数值前显示正号",
			"显示网格线",
			"账务控件",
			"在标题栏显示数据库路径",
			"关闭程序时最小化到系统状态栏",
			"最小化窗体到系统状态栏",
			"主窗体",
			"外观",
			"此操作危险",
			"更改类型将导致其所属的所有记录取反值_确定要更改吗",
			"顶层",
			"编辑当前选定群组的属性",
			"确定加载新的语言文件",
			"路径",
			"描述",
			"作者",
			"版本",
			"名称",
			"管理插件的加载与配置",
			"插件管理器",
			"钱袋余额不足或金额为零",
			"默认密码",
			"默认账号",
			"保存",
			"请输入你的用户名和密码",
			"用户权限",
			"余额不足",
			"你可以在这里记录收入与支出的明细",
			"账单记录",
			"任务已过期",
			"工作箱",
			"支出分类",
			"收入分类",
			"新群组",
			"此操作将移除其所属的所有账务记录_是否继续",
			"支持多标记输入_请用逗号分隔",
			"导出",
			"数据移除错误",
			"更改密码",
			"双击这里添加新任务",
			"钱袋余额不能修改",
			"录入数据有误",
			"收入月",
			"支出月",
			"文件无法访问_可能文件已移除_是否继续保存",
			"调整到",
			"常规",
			"数据",
			"禁止修改已生成账单的数据",
			"设置星期第一天是星期天而不是星期一",
			"标记为未完成",
			"收支明细",
			"数据库存在日期大于当前电脑日期的记录_是否继续",
			"账务到期提醒",
			"新建数据库",
			"定期账务_无法于当前窗体编辑",
			"所属钱袋已禁用_请在钱袋配置中更改",
			"无法修改删除已出账单的记录_请在选项中更改配置",
			"默认",
			"当前内容不支持打印",
			"数据库文件路径为空",
			"请至少添加一个收入群组和一个支出群组",
			"支出日",
			"收入日",
			"请输入密码",
			"密码错误",
			"窗体已锁定",
			"选项",
			"在这里你可以配置KeepMoney全局程序选项",
			"新钱袋",
			"数据检测中_请稍后",
			"此操作耗时_是否继续",
			"调拨金额必须为正数",
			"钱袋调拨",
			"钱袋之间资金流动",
			"数据不一致",
			"数据一致",
			"升级程序生成出错",
			"缺乏收入群组",
			"钱袋调出",
			"缺乏支出群组",
			"自定义",
			"无",
			"调入",
			"调出",
			"默认钱袋不能取消"
		};
		/// <summary>
		/// Returns the array reference itself, not a copy. Arrays are reference types, so every
		/// call hands out the same instance, and a caller that writes into an element changes the
		/// keys that all later callers see.
		/// </summary>
		public static string[] GetKeyNames(){
			return keyNames;
		}
		/// <summary>
		/// Default texts for the properties below; each field name is its property name with an
		/// underscore in front. The fields are not readonly, so code inside this class may assign
		/// them, while code outside can only read them through the properties. This first value
		/// starts with a parenthesised note ahead of the label itself.
		/// </summary>
		static string _分期付款_定期收益 = "(次月生效)分期付款 - 定期收益";
		static string _钱袋有未完成的定期账务_无法禁用 = "钱袋有未完成的定期账务,无法禁用.";
		static string _默认钱袋不能禁用 = "默认钱袋不能禁用";
		static string _钱袋已停用_无法编辑 = "钱袋已停用,禁止编辑内容.";
		static string _确定要合并群组记录吗 = "确定要合并群组记录吗?";
		static string _借款 = "借款";
		static string _贷款 = "贷款";
		static string _时间管理 = "时间管理";
		static string _请输入类别名称 = "请输入类别名称";
		static string _日息 = "日息";
		static string _周息 = "周息";
		static string _月息 = "月息";
		static string _年息 = "年息";
		/// <summary>
		/// These two fields appear in the opposite order to their keys in keyNames; because lookup
		/// pairs them by name, the order has no effect.
		/// </summary>
		static string _此行已有使用记录_无法编辑 = "此行已有使用记录,无法编辑";
		static string _此行已有使用记录_无法删除 = "此行已有使用记录,无法删除";
		static string _于 = "于";
		/// <summary>
		/// The spaces inside this value let the two-character label take up roughly the width of
		/// the three-character 信用额 label that follows. Both end with a colon so a number can be
		/// appended, for example "余    额:" + "100" gives "余    额:100".
		/// </summary>
		static string _余额 = "余    额:";
		static string _信用额 = "信用额:";
		/// <summary>
		/// Ends with a colon so the page total can follow directly, as in "当前页面合计:" + "35.5".
		/// </summary>
		static string _当前页面合计 = "当前页面合计:";
		static string _语言文件加载失败 = "语言文件加载失败";
		static string _钱袋金额不足禁止支出 = "钱袋金额不足禁止支出(防止数据负数)";
		static string _摘要 = "摘要";
		static string _备注 = "备注";
		static string _提醒 = "提醒";
		static string _金额 = "金额";
		static string _完成 = "完成";
		static string _更新 = "更新";
		/// <summary>
		/// 从 and 到 each end with a space so a value placed after them stays separated, e.g. "从 " +
		/// "1" + " " + "到 " + "5" reads "从 1 到 5".
		/// </summary>
		static string _从 = "从 ";
		static string _到 = "到 ";
		/// <summary>
		/// This value keeps the underscores of its name inside the displayed text, unlike the
		/// multi-line variant with the 是否继续保存 ending further down.
		/// </summary>
		static string _文件无法访问_可能文件已移除 = "文件无法访问_可能文件已移除";
		static string _功能不支持 = "功能不支持";
		static string _缺乏支出群组_无法导入消费明细 = "缺乏支出群组,无法导入消费明细";
		static string _缺乏收入群组_无法导入收入明细 = "缺乏收入群组,无法导入收入明细";
		static string _选择语言 = "选择语言";
		static string _支持多种格式的数据导入导出 = "支持多种格式的数据导入-导出";
		static string _数据导入 = "数据导入";
		static string _数据导出 = "数据导出";
		static string _数据导入导出 = "数据导入-导出";
		static string _在这里你可以选择另一种用户界面语言 = "在这里你可以选择另一种用户界面语言";
		static string _按日期排序 = "按日期排序";
		static string _按优先级排序 = "按优先级排序";
		static string _移除提醒 = "移除提醒";
		static string _移除标记 = "移除标记";
		static string _新增标记 = "新增标记";
		static string _添加标记 = "添加标记";
		static string _标记 = "标记";
		static string _标记为已完成 = "标记为已完成";
		static string _删除记录 = "删除记录";
		static string _编辑查看记录 = "编辑/查看记录";
		static string _添加记录 = "添加记录";
		static string _删除群组 = "删除群组";
		static string _编辑群组 = "编辑群组";
		static string _添加群组 = "添加群组";
		static string _最近账单日 = "最近账单日";
		static string _最近一个月 = "最近一个月";
		static string _最近一个星期 = "最近一个星期";
		static string _逾期账务 = "逾期账务";
		static string _定期账务 = "定期账务";
		static string _默认钱袋不能删除 = "默认钱袋不能删除";
		static string _启用 = "启用";
		static string _禁用 = "禁用";
		static string _设置用来存储收入与支出的账户 = "设置用来存储收入与支出的账户";
		static string _钱袋配置 = "钱袋配置";
		static string _操作不可逆_是否继续 = "操作不可逆,是否继续?";
		static string _此操作将移除已生成的定期账务记录 = "此操作将移除已生成的定期账务记录";
		static string _是否保存数据库 = "是否保存数据库?";
		static string _首次使用KeepMoney是否新建数据库 = "首次使用 KeepMoney 是否新建数据库";
		static string _日期时间 = "日期时间";
		static string _日期 = "日期";
		static string _日期星期 = "日期星期";
		static string _当前格式 = "当前格式";
		static string _在支出数值前显示负号 = "在支出数值前显示 - 号";
		static string _在收入数值前显示正号 = "在收入数值前显示 + 号";
		static string _显示网格线 = "显示网格线";
		static string _账务控件 = "账务控件";
		static string _在标题栏显示数据库路径 = "在标题栏显示数据库路径";
		static string _关闭程序时最小化到系统状态栏 = "关闭程序时最小化到系统状态栏";
		static string _最小化窗体到系统状态栏 = "最小化窗体到系统状态栏";
		static string _主窗体 = "主窗体";
		static string _外观 = "外观";
		static string _此操作危险 = "此操作危险";
		/// <summary>
		/// The text combines a warning and a question in one string with a Chinese-style comma and
		/// a trailing question mark, so it can serve as a single confirmation prompt.
		/// </summary>
		static string _更改类型将导致其所属的所有记录取反值_确定要更改吗 = "更改类型将导致其所属的所有记录取反值,确定要更改吗?";
		static string _顶层 = "顶层";
		static string _编辑当前选定群组的属性 = "编辑当前选定群组的属性";
		static string _确定加载新的语言文件 = "确定加载新的语言文件?";
		static string _路径 = "路径";
		static string _描述 = "描述";
		static string _作者 = "作者";
		static string _版本 = "版本";
		static string _名称 = "名称";
		static string _管理插件的加载与配置 = "管理插件的加载与配置";
		static string _插件管理器 = "插件管理器";
		static string _钱袋余额不足或金额为零 = "钱袋余额不足或金额为零";
		static string _默认密码 = "默认密码";
		static string _默认账号 = "默认账号";
		static string _保存 = "保存";
		static string _请输入你的用户名和密码 = "请输入你的用户名和密码";
		static string _用户权限 = "用户权限";
		static string _余额不足 = "余额不足";
		static string _你可以在这里记录收入与支出的明细 = "你可以在这里记录收入与支出的明细";
		static string _账单记录 = "账单记录";
		/// <summary>
		/// Starts with a space so the text stays separated when it is appended after another piece
		/// of text, e.g. "A" + " 任务已过期" gives "A 任务已过期".
		/// </summary>
		static string _任务已过期 = " 任务已过期";
		static string _工作箱 = "工作箱";
		static string _支出分类 = "支出(分类)";
		static string _收入分类 = "收入(分类)";
		static string _新群组 = "新群组";
		static string _此操作将移除其所属的所有账务记录_是否继续 = "此操作将移除其所属的所有账务记录，是否继续?";
		/// <summary>
		/// The value mixes a full-width parenthesis pair around an ASCII comma, showing the
		/// separator character inside the hint text.
		/// </summary>
		static string _支持多标记输入_请用逗号分隔 = "支持多标记输入,请用（,）逗号分隔";
		static string _导出 = "导出";
		static string _数据移除错误 = "数据移除错误";
		static string _更改密码 = "更改密码";
		static string _双击这里添加新任务 = "双击这里添加新任务";
		static string _钱袋余额不能修改 = "钱袋余额不能修改";
		static string _录入数据有误 = "录入数据有误";
		static string _收入月 = "收入(月)";
		static string _支出月 = "支出(月)";
		static string _回收站 = "回收站";
		/// <summary>
		/// Each \r\n pair starts a new line, so this message shows as three lines when displayed.
		/// </summary>
		static string _文件无法访问_可能文件已移除_是否继续保存 = "文件无法访问\r\n可能文件已移除\r\n是否继续保存?";
		static string _更新完成_请重启KeepMoney = "更新完成,请重启 KeepMoney";
		/// <summary>
		/// Ends with an arrow and a space so a target can follow, e.g. "调整到 -&gt; " + "100" gives
		/// "调整到 -&gt; 100".
		/// </summary>
		static string _调整到 = "调整到 -> ";
		static string _常规 = "常规";
		static string _数据 = "数据";
		static string _禁止修改已生成账单的数据 = "禁止修改已生成账单的数据（强烈建议选择，防止数据错误）";
		static string _设置星期第一天是星期天而不是星期一 = "设置星期第一天是星期天而不是星期一";
		static string _标记为未完成 = "标记为未完成";
		static string _收支明细 = "收支明细";
		static string _数据库存在日期大于当前电脑日期的记录_是否继续 = "数据库存在日期大于当前电脑日期的记录,是否继续?";
		static string _账务到期提醒 = "账务到期提醒";
		static string _新建数据库 = "新建数据库";
		static string _定期账务_无法于当前窗体编辑 = "'定期账务' 无法于当前窗体编辑";
		static string _所属钱袋已禁用_请在钱袋配置中更改 = "所属'钱袋'已禁用,请在《钱袋配置》中更改";
		/// <summary>
		/// Two \r\n pairs in a row leave one empty line between the two sentences of the message.
		/// </summary>
		static string _无法修改删除已出账单的记录_请在选项中更改配置 = "无法 修改/删除 已出账单的记录\r\n\r\n请在《 选项 》中更改配置";
		static string _默认 = "默认";
		static string _当前内容不支持打印 = "当前内容不支持打印";
		static string _数据库文件路径为空 = "数据库文件路径为空";
		static string _请至少添加一个收入群组和一个支出群组 = "请至少添加一个收入群组和一个支出群组";
		static string _支出日 = "支出(日)";
		static string _收入日 = "收入(日)";
		static string _请输入密码 = "请输入密码";
		static string _密码错误 = "密码错误";
		static string _窗体已锁定 = "窗体已锁定";
		static string _选项 = "选项";
		static string _在这里你可以配置KeepMoney全局程序选项 = "在这里你可以配置 KeepMoney 全局程序选项";
		static string _新钱袋 = "新钱袋";
		static string _数据检测中_请稍后 = "数据检测中,请稍后...";
		static string _此操作耗时_是否继续 = "此操作耗时,是否继续?";
		static string _调拨金额必须为正数 = "调拨金额必须为正数";
		static string _钱袋调拨 = "钱袋调拨";
		static string _钱袋之间资金流动 = "钱袋之间资金流动";
		static string _数据不一致 = "数据不一致!";
		static string _数据一致 = "数据一致!";
		static string _升级程序生成出错 = "升级程序生成出错";
		static string _缺乏收入群组 = "缺乏'收入'群组";
		static string _钱袋调出 = "钱袋调出";
		static string _缺乏支出群组 = "缺乏'支出'群组";
		static string _自定义 = "自定义";
		static string _无 = "无";
		/// <summary>
		/// 调入 and 调出 end with " - " so a name can be appended, giving text like "调入 - A" or "调出 -
		/// B".
		/// </summary>
		static string _调入 = "调入 - ";
		static string _调出 = "调出 - ";

		static string _默认钱袋不能取消 = "默认钱袋不能取消";

		/// <summary>
		/// Every property from here to the end of the class has only a getter that returns its
		/// field unchanged. The properties follow the field order, not the keyNames order.
		/// </summary>
		public static string 分期付款_定期收益 {
			get {
				return _分期付款_定期收益;
			}
		}

		public static string 钱袋有未完成的定期账务_无法禁用 {
			get {
				return _钱袋有未完成的定期账务_无法禁用;
			}
		}

		public static string 默认钱袋不能禁用 {
			get {
				return _默认钱袋不能禁用;
			}
		}

		public static string 钱袋已停用_无法编辑 {
			get {
				return _钱袋已停用_无法编辑;
			}
		}

		public static string 确定要合并群组记录吗 {
			get {
				return _确定要合并群组记录吗;
			}
		}

		public static string 借款 {
			get {
				return _借款;
			}
		}

		public static string 贷款 {
			get {
				return _贷款;
			}
		}

		public static string 时间管理 {
			get {
				return _时间管理;
			}
		}

		public static string 请输入类别名称 {
			get {
				return _请输入类别名称;
			}
		}

		public static string 日息 {
			get {
				return _日息;
			}
		}

		public static string 周息 {
			get {
				return _周息;
			}
		}

		public static string 月息 {
			get {
				return _月息;
			}
		}

		public static string 年息 {
			get {
				return _年息;
			}
		}

		public static string 此行已有使用记录_无法编辑 {
			get {
				return _此行已有使用记录_无法编辑;
			}
		}

		public static string 此行已有使用记录_无法删除 {
			get {
				return _此行已有使用记录_无法删除;
			}
		}

		/// <summary>
		/// Returns a single character, suitable for joining two other pieces of text.
		/// </summary>
		public static string 于 {
			get {
				return _于;
			}
		}

		/// <summary>
		/// Returns the padded label with its inner spaces and final colon intact; trimming or
		/// reformatting the field would change how it lines up next to 信用额.
		/// </summary>
		public static string 余额 {
			get {
				return _余额;
			}
		}

		public static string 信用额 {
			get {
				return _信用额;
			}
		}

		public static string 当前页面合计 {
			get {
				return _当前页面合计;
			}
		}

		public static string 语言文件加载失败 {
			get {
				return _语言文件加载失败;
			}
		}

		/// <summary>
		/// Returns a message that ends in a parenthesised explanation after the main sentence.
		/// </summary>
		public static string 钱袋金额不足禁止支出 {
			get {
				return _钱袋金额不足禁止支出;
			}
		}

		public static string 摘要 {
			get {
				return _摘要;
			}
		}

		public static string 备注 {
			get {
				return _备注;
			}
		}

		public static string 提醒 {
			get {
				return _提醒;
			}
		}

		public static string 金额 {
			get {
				return _金额;
			}
		}

		public static string 完成 {
			get {
				return _完成;
			}
		}

		public static string 更新 {
			get {
				return _更新;
			}
		}

		/// <summary>
		/// Returns the text including its trailing space; code that joins it with a value relies on
		/// that space for separation.
		/// </summary>
		public static string 从 {
			get {
				return _从;
			}
		}

		/// <summary>
		/// Same trailing-space form as 从, so the two can frame a range of values.
		/// </summary>
		public static string 到 {
			get {
				return _到;
			}
		}

		/// <summary>
		/// Returns the single-line form with underscores left inside the text, not the line-broken
		/// form used by the 是否继续保存 variant.
		/// </summary>
		public static string 文件无法访问_可能文件已移除 {
			get {
				return _文件无法访问_可能文件已移除;
			}
		}

		public static string 功能不支持 {
			get {
				return _功能不支持;
			}
		}

		public static string 缺乏支出群组_无法导入消费明细 {
			get {
				return _缺乏支出群组_无法导入消费明细;
			}
		}

		public static string 缺乏收入群组_无法导入收入明细 {
			get {
				return _缺乏收入群组_无法导入收入明细;
			}
		}

		public static string 选择语言 {
			get {
				return _选择语言;
			}
		}

		public static string 支持多种格式的数据导入导出 {
			get {
				return _支持多种格式的数据导入导出;
			}
		}

		public static string 数据导入 {
			get {
				return _数据导入;
			}
		}

		public static string 数据导出 {
			get {
				return _数据导出;
			}
		}

		public static string 数据导入导出 {
			get {
				return _数据导入导出;
			}
		}

		public static string 在这里你可以选择另一种用户界面语言 {
			get {
				return _在这里你可以选择另一种用户界面语言;
			}
		}

		public static string 按日期排序 {
			get {
				return _按日期排序;
			}
		}

		public static string 按优先级排序 {
			get {
				return _按优先级排序;
			}
		}

		public static string 移除提醒 {
			get {
				return _移除提醒;
			}
		}

		public static string 移除标记 {
			get {
				return _移除标记;
			}
		}

		public static string 新增标记 {
			get {
				return _新增标记;
			}
		}

		public static string 添加标记 {
			get {
				return _添加标记;
			}
		}

		public static string 标记 {
			get {
				return _标记;
			}
		}

		public static string 标记为已完成 {
			get {
				return _标记为已完成;
			}
		}

		public static string 删除记录 {
			get {
				return _删除记录;
			}
		}

		/// <summary>
		/// Returns text containing a slash between two verbs, so one label covers both actions.
		/// </summary>
		public static string 编辑查看记录 {
			get {
				return _编辑查看记录;
			}
		}

		public static string 添加记录 {
			get {
				return _添加记录;
			}
		}

		public static string 删除群组 {
			get {
				return _删除群组;
			}
		}

		public static string 编辑群组 {
			get {
				return _编辑群组;
			}
		}

		public static string 添加群组 {
			get {
				return _添加群组;
			}
		}



		public static string 最近账单日 {
			get {
				return _最近账单日;
			}
		}

		public static string 最近一个月 {
			get {
				return _最近一个月;
			}
		}

		public static string 最近一个星期 {
			get {
				return _最近一个星期;
			}
		}

		public static string 逾期账务 {
			get {
				return _逾期账务;
			}
		}

		public static string 定期账务 {
			get {
				return _定期账务;
			}
		}

		public static string 默认钱袋不能删除 {
			get {
				return _默认钱袋不能删除;
			}
		}

		public static string 启用 {
			get {
				return _启用;
			}
		}

		public static string 禁用 {
			get {
				return _禁用;
			}
		}

		public static string 设置用来存储收入与支出的账户 {
			get {
				return _设置用来存储收入与支出的账户;
			}
		}

		public static string 钱袋配置 {
			get {
				return _钱袋配置;
			}
		}

		public static string 操作不可逆_是否继续 {
			get {
				return _操作不可逆_是否继续;
			}
		}

		public static string 此操作将移除已生成的定期账务记录 {
			get {
				return _此操作将移除已生成的定期账务记录;
			}
		}

		public static string 是否保存数据库 {
			get {
				return _是否保存数据库;
			}
		}

		public static string 首次使用KeepMoney是否新建数据库 {
			get {
				return _首次使用KeepMoney是否新建数据库;
			}
		}

		public static string 日期时间 {
			get {
				return _日期时间;
			}
		}

		public static string 日期 {
			get {
				return _日期;
			}
		}

		public static string 日期星期 {
			get {
				return _日期星期;
			}
		}

		public static string 当前格式 {
			get {
				return _当前格式;
			}
		}

		/// <summary>
		/// The returned text puts spaces around the minus sign inside the sentence; the sign is
		/// part of the label, not a format applied to numbers.
		/// </summary>
		public static string 在支出数值前显示负号 {
			get {
				return _在支出数值前显示负号;
			}
		}

		/// <summary>
		/// Same form as the minus-sign label, with a plus sign instead.
		/// </summary>
		public static string 在收入数值前显示正号 {
			get {
				return _在收入数值前显示正号;
			}
		}

		public static string 显示网格线 {
			get {
				return _显示网格线;
			}
		}

		public static string 账务控件 {
			get {
				return _账务控件;
			}
		}

		public static string 在标题栏显示数据库路径 {
			get {
				return _在标题栏显示数据库路径;
			}
		}

		public static string 关闭程序时最小化到系统状态栏 {
			get {
				return _关闭程序时最小化到系统状态栏;
			}
		}

		public static string 最小化窗体到系统状态栏 {
			get {
				return _最小化窗体到系统状态栏;
			}
		}

		public static string 主窗体 {
			get {
				return _主窗体;
			}
		}

		public static string 外观 {
			get {
				return _外观;
			}
		}

		public static string 此操作危险 {
			get {
				return _此操作危险;
			}
		}

		public static string 更改类型将导致其所属的所有记录取反值_确定要更改吗 {
			get {
				return _更改类型将导致其所属的所有记录取反值_确定要更改吗;
			}
		}

		public static string 顶层 {
			get {
				return _顶层;
			}
		}

		public static string 编辑当前选定群组的属性 {
			get {
				return _编辑当前选定群组的属性;
			}
		}

		public static string 确定加载新的语言文件 {
			get {
				return _确定加载新的语言文件;
			}
		}

		public static string 路径 {
			get {
				return _路径;
			}
		}

		public static string 描述 {
			get {
				return _描述;
			}
		}

		public static string 作者 {
			get {
				return _作者;
			}
		}

		public static string 版本 {
			get {
				return _版本;
			}
		}

		public static string 名称 {
			get {
				return _名称;
			}
		}

		public static string 管理插件的加载与配置 {
			get {
				return _管理插件的加载与配置;
			}
		}


		public static string 插件管理器 {
			get {
				return _插件管理器;
			}
		}

		public static string 钱袋余额不足或金额为零 {
			get {
				return _钱袋余额不足或金额为零;
			}
		}

		public static string 默认密码 {
			get {
				return _默认密码;
			}
		}

		public static string 默认账号 {
			get {
				return _默认账号;
			}
		}

		public static string 保存 {
			get {
				return _保存;
			}
		}

		public static string 请输入你的用户名和密码 {
			get {
				return _请输入你的用户名和密码;
			}
		}

		public static string 用户权限 {
			get {
				return _用户权限;
			}
		}

		public static string 余额不足 {
			get {
				return _余额不足;
			}
		}

		public static string 你可以在这里记录收入与支出的明细 {
			get {
				return _你可以在这里记录收入与支出的明细;
			}
		}

		public static string 账单记录 {
			get {
				return _账单记录;
			}
		}

		/// <summary>
		/// Returns the value with its leading space, so it reads as a suffix when appended after
		/// other text.
		/// </summary>
		public static string 任务已过期 {
			get {
				return _任务已过期;
			}
		}

		public static string 工作箱 {
			get {
				return _工作箱;
			}
		}

		/// <summary>
		/// 支出分类 and 收入分类 return texts with the qualifier in parentheses; 收入月, 支出月, 支出日 and 收入日
		/// further down use the same style.
		/// </summary>
		public static string 支出分类 {
			get {
				return _支出分类;
			}
		}

		public static string 收入分类 {
			get {
				return _收入分类;
			}
		}

		public static string 新群组 {
			get {
				return _新群组;
			}
		}

		public static string 此操作将移除其所属的所有账务记录_是否继续 {
			get {
				return _此操作将移除其所属的所有账务记录_是否继续;
			}
		}

		public static string 支持多标记输入_请用逗号分隔 {
			get {
				return _支持多标记输入_请用逗号分隔;
			}
		}

		public static string 导出 {
			get {
				return _导出;
			}
		}

		public static string 数据移除错误 {
			get {
				return _数据移除错误;
			}
		}

		public static string 更改密码 {
			get {
				return _更改密码;
			}
		}

		public static string 双击这里添加新任务 {
			get {
				return _双击这里添加新任务;
			}
		}

		public static string 钱袋余额不能修改 {
			get {
				return _钱袋余额不能修改;
			}
		}

		public static string 录入数据有误 {
			get {
				return _录入数据有误;
			}
		}

		public static string 收入月 {
			get {
				return _收入月;
			}
		}

		public static string 支出月 {
			get {
				return _支出月;
			}
		}

		public static string 回收站 {
			get {
				return _回收站;
			}
		}

		/// <summary>
		/// Returns the three-line message built from \r\n pairs; shown in a message box it splits
		/// at each pair.
		/// </summary>
		public static string 文件无法访问_可能文件已移除_是否继续保存 {
			get {
				return _文件无法访问_可能文件已移除_是否继续保存;
			}
		}

		/// <summary>
		/// Returns a sentence with a space before the program name inside the text, unlike the
		/// property name, which has none.
		/// </summary>
		public static string 更新完成_请重启KeepMoney {
			get {
				return _更新完成_请重启KeepMoney;
			}
		}

		/// <summary>
		/// Returns the text ending in "-&gt; " so the caller appends only the target value.
		/// </summary>
		public static string 调整到 {
			get {
				return _调整到;
			}
		}

		public static string 常规 {
			get {
				return _常规;
			}
		}

		public static string 数据 {
			get {
				return _数据;
			}
		}

		public static string 禁止修改已生成账单的数据 {
			get {
				return _禁止修改已生成账单的数据;
			}
		}

		public static string 设置星期第一天是星期天而不是星期一 {
			get {
				return _设置星期第一天是星期天而不是星期一;
			}
		}

		public static string 标记为未完成 {
			get {
				return _标记为未完成;
			}
		}

		public static string 收支明细 {
			get {
				return _收支明细;
			}
		}

		public static string 数据库存在日期大于当前电脑日期的记录_是否继续 {
			get {
				return _数据库存在日期大于当前电脑日期的记录_是否继续;
			}
		}

		public static string 账务到期提醒 {
			get {
				return _账务到期提醒;
			}
		}

		public static string 新建数据库 {
			get {
				return _新建数据库;
			}
		}

		/// <summary>
		/// Returns text with the first term wrapped in single quotes inside the sentence.
		/// </summary>
		public static string 定期账务_无法于当前窗体编辑 {
			get {
				return _定期账务_无法于当前窗体编辑;
			}
		}

		public static string 所属钱袋已禁用_请在钱袋配置中更改 {
			get {
				return _所属钱袋已禁用_请在钱袋配置中更改;
			}
		}

		/// <summary>
		/// Returns the message with an empty line between its two sentences, from the doubled \r\n
		/// in the field.
		/// </summary>
		public static string 无法修改删除已出账单的记录_请在选项中更改配置 {
			get {
				return _无法修改删除已出账单的记录_请在选项中更改配置;
			}
		}

		public static string 默认 {
			get {
				return _默认;
			}
		}

		public static string 当前内容不支持打印 {
			get {
				return _当前内容不支持打印;
			}
		}

		public static string 数据库文件路径为空 {
			get {
				return _数据库文件路径为空;
			}
		}

		public static string 请至少添加一个收入群组和一个支出群组 {
			get {
				return _请至少添加一个收入群组和一个支出群组;
			}
		}

		public static string 支出日 {
			get {
				return _支出日;
			}
		}

		public static string 收入日 {
			get {
				return _收入日;
			}
		}

		public static string 请输入密码 {
			get {
				return _请输入密码;
			}
		}

		public static string 密码错误 {
			get {
				return _密码错误;
			}
		}

		public static string 窗体已锁定 {
			get {
				return _窗体已锁定;
			}
		}

		public static string 选项 {
			get {
				return _选项;
			}
		}

		public static string 在这里你可以配置KeepMoney全局程序选项 {
			get {
				return _在这里你可以配置KeepMoney全局程序选项;
			}
		}

		public static string 新钱袋 {
			get {
				return _新钱袋;
			}
		}

		/// <summary>
		/// Returns text ending in three dots, as a waiting notice.
		/// </summary>
		public static string 数据检测中_请稍后 {
			get {
				return _数据检测中_请稍后;
			}
		}

		public static string 此操作耗时_是否继续 {
			get {
				return _此操作耗时_是否继续;
			}
		}

		public static string 调拨金额必须为正数 {
			get {
				return _调拨金额必须为正数;
			}
		}

		public static string 钱袋调拨 {
			get {
				return _钱袋调拨;
			}
		}

		public static string 钱袋之间资金流动 {
			get {
				return _钱袋之间资金流动;
			}
		}

		/// <summary>
		/// 数据不一致 and 数据一致 both end in an exclamation mark and differ only by the 不 character, so
		/// callers must pick the property by result, not by comparing strings.
		/// </summary>
		public static string 数据不一致 {
			get {
				return _数据不一致;
			}
		}

		public static string 数据一致 {
			get {
				return _数据一致;
			}
		}

		public static string 升级程序生成出错 {
			get {
				return _升级程序生成出错;
			}
		}

		/// <summary>
		/// 缺乏收入群组 and 缺乏支出群组 return shorter texts with the group type in single quotes, separate
		/// from the longer 缺乏…_无法导入… messages.
		/// </summary>
		public static string 缺乏收入群组 {
			get {
				return _缺乏收入群组;
			}
		}

		public static string 钱袋调出 {
			get {
				return _钱袋调出;
			}
		}

		public static string 缺乏支出群组 {
			get {
				return _缺乏支出群组;
			}
		}

		public static string 自定义 {
			get {
				return _自定义;
			}
		}

		public static string 无 {
			get {
				return _无;
			}
		}

		/// <summary>
		/// Returns text ending in " - " so a name can follow directly.
		/// </summary>
		public static string 调入 {
			get {
				return _调入;
			}
		}

		/// <summary>
		/// Same " - " ending as 调入, so the two can label opposite directions of one transfer.
		/// </summary>
		public static string 调出 {
			get {
				return _调出;
			}
		}

		/// <summary>
		/// Last property of the class; like the others it only returns its field, here 默认钱袋不能取消
		/// with no extra punctuation.
		/// </summary>
		public static string 默认钱袋不能取消 {
			get {
				return _默认钱袋不能取消;
			}
		}
    }
}
