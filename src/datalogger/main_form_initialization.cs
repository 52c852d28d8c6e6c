/*
 * Holds the main form's shared state: hardware limits and status flags, batch-configuration
 * counters, dialog result fields, Windows device-change codes, and every localized label, tip and
 * message. Each localized string array has four entries whose texts run Chinese, English, French,
 * Russian, so one index selects the same language across all of them. Static fields are shared by
 * every main_form instance and reachable through the class name, while instance fields belong to
 * one form. Field initializers run before any constructor body, so the usb, dialog and detail
 * objects exist before the constructor's first statement.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using System.Speech;
using System.Speech.Synthesis;

namespace datalogger {
    public partial class main_form : Form {
        public uint HW_validity_period = 780;
        /// <summary>
        /// 730 is two 365-day years, the span the name refers to.
        /// </summary>
        public uint HW_2_years_days = 730;
        public string version_str = "SS Software V3.03";

        #region 定义变量
        /// <summary>
        /// One usb object per form, built by this field initializer, which runs before the
        /// constructor subscribes to AssemblyResolve.
        /// </summary>
        private usb usb_class = new usb();

        /// <summary>
        /// Instance field holding a short language code, while worldwide_index below is static and
        /// shared across all forms. Its starting value 1 matches the English position in the
        /// four-entry arrays.
        /// </summary>
        public string worldwide = "en";  //当前使用的语言
        public static int worldwide_index = 1;

        /// <summary>
        /// Value type: copying s_all into a local gives an independent copy, so changes meant to
        /// persist must be made through the s_all field itself.
        /// </summary>
        public struct s_all_t
        {
            public string str;              //record.csv 的一行
            public ushort message_len;      //追溯信息长度
        }
        /// <summary>
        /// Until assigned, str is null and message_len is 0, the defaults of an unset struct field.
        /// </summary>
        public s_all_t s_all;
        /// <summary>
        /// Logo bytes and their dimensions. logo_len is a separate count that nothing in this
        /// struct ties to logo_byte.Length. Copying the struct copies the array reference, not the
        /// bytes, so both copies see the same buffer.
        /// </summary>
        public struct s_cusMsg_t
        {
            public byte[] logo_byte;
            public uint logo_len;
            public uint logo_width;
            public uint logo_height;
        }
        /// <summary>
        /// logo_byte stays null until code assigns a buffer, so readers cannot assume it exists.
        /// </summary>
        public s_cusMsg_t s_cusMsg;
        /// <summary>
        /// Null until assigned; no initializer creates the buffer.
        /// </summary>
        public byte[] Message_buf;
        /// <summary>
        /// Null until a writer is opened. As a field it can stay open across method calls, and a
        /// StreamWriter buffers its output, so text reaches the file only once it is flushed or
        /// closed.
        /// </summary>
        public System.IO.StreamWriter sw;
        public string title_str;
        /// <summary>
        /// Starts as an empty string rather than null, so string operations on it work before its
        /// first assignment.
        /// </summary>
        public string temp_vol_tmp = "";

        //多台设备批量配置
        public static bool TS_enable = false;
        /// <summary>
        /// Static counters of successful and failed devices in a batch run. They start at 0 and,
        /// being static, keep their values for the life of the process unless reset.
        /// </summary>
        public static int TS_ok_nums = 0;
        public static int TS_fail_nums = 0;
        /// <summary>
        /// Unlike the static batch fields around it, TS_zy is per instance.
        /// </summary>
        public bool TS_zy = false;

        //对话框
        public static string msgbox_str = "";
        /// <summary>
        /// These dialog fields are static, so any code can read or set them through main_form
        /// without holding a form reference. Their values persist between dialogs until
        /// overwritten.
        /// </summary>
        public static string msgbox_str_select = "";
        /// <summary>
        /// The bool flags start false and the text fields start empty, so a dialog that never sets
        /// them leaves false and empty values behind.
        /// </summary>
        public static bool msgbox_int_back = false;
        public static bool msgbox_int_select = false;
        public static bool msgbox_auto_config_select = false;
        public static bool auto_config_flag = false;
        /// <summary>
        /// Error text, title and button caption are kept as three separate static strings, each
        /// empty until set.
        /// </summary>
        public static string msgbox_Error_str = "";
        public static string msgbox_Error_title_str = "";
        public static string msgbox_Error_button_str = "";

        //硬件
        public static int HW_device_check_ok = 0;
        /// <summary>
        /// Enabled by default and static, so a change applies to every form at once.
        /// </summary>
        public static bool HW_device_fac_date_enable = true;
        /// <summary>
        /// This prefix is static while the two-character TS prefix on the next line belongs to each
        /// instance, so changing either has a different reach.
        /// </summary>
        public static string HW_Temp_Hum_Serial_Head = "HT";
        public string HW_Temp_Serial_Head = "TS";
        public string HW_device_type_sub = "";
        /// <summary>
        /// Unsigned, so it cannot hold a negative day count; in the default unchecked context,
        /// subtracting past zero wraps around to a very large value.
        /// </summary>
        public uint HW_can_used_time_len = 0;
        public int HW_version = 0;
        /// <summary>
        /// Stored as an int flag rather than a bool; it starts at 1.
        /// </summary>
        public int HW_hum_enable = 1;
        /// <summary>
        /// The Fahrenheit limits are the Celsius ones converted: 80 × 9/5 + 32 = 176 and -50 × 9/5
        /// + 32 = -58.
        /// </summary>
        public int HW_max_temp_level_C = 80;
        public int HW_min_temp_level_C = -50;
        public int HW_max_temp_level_F = 176;
        public int HW_min_temp_level_F = -58;
        public int HW_high_temp_config_line = 800;
        public int HW_low_temp_config_line = -500;
        public int HW_high_hum_config_line = 1000;
        /// <summary>
        /// Six hardware error flags declared without initializers; as instance bool fields they
        /// start false.
        /// </summary>
        public bool crystal_error_status, light_error_status, flash_error_status, temp_error_status, hum_error_status, vol_error_status;
        /// <summary>
        /// Battery state starts as not low, with a voltage of 0 until set.
        /// </summary>
        public bool battery_low = false;
        public int battery_vol = 0;

        /// <summary>
        /// Read once, when the form's fields are initialized. A missing appSettings key falls back
        /// to an empty string instead of null, and later edits to the config file are not seen by
        /// this field.
        /// </summary>
        public string open_sercty = System.Configuration.ConfigurationManager.AppSettings["open_sercty"] ?? "";     //解锁码的密钥部分, 在 datalogger.exe.config 里设置
        public bool scan_code_gun_flag = false;

        /// <summary>
        /// Standard Windows values: 0x0219 is the WM_DEVICECHANGE message, and 0x8000 and 0x8004
        /// are the DBT_DEVICEARRIVAL and DBT_DEVICEREMOVECOMPLETE event codes it carries in wParam.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        #endregion

        #region About 信息
        //About 信息
        private about about_dialog = new about();
        /// <summary>
        /// Each dialog object is created when the form is built, one per main_form, instead of on
        /// demand.
        /// </summary>
        private about_cn about_cn_dialog = new about_cn();
        private sercty log_dialog = new sercty();
        #endregion

        #region 多语言
        //多语言
        public string[] temperature_jm = { "温度", "Temperature", "Temperature", "Температура" };
        /// <summary>
        /// Short mode and unit words. Several French entries end in a period and the Russian ones
        /// use abbreviations, so text widths differ by language.
        /// </summary>
        public string[] manual_jm = { "手动", "Manual", "Manuel", "Кноп." };
        public string[] delay_jm = { "延时", "Delay", "Retard", "Отлож." };
        public string[] ledFre_jm = { "LED频率:", "LED Fre.:", "Intervalle LEDs:", "LED Частота:" };
        public string[] sec_jm = { "秒", "Sec", "Sec.", "Сек" };
        public string[] min_jm = { "分", "Min", "Min.", "Мин." };
        public string[] hour_jm = { "时", "Hour", "Heure(s).", "Часы" };
        public string[] day_jm = { "天", "Day", "Jour(s).", "День" };

        /// <summary>
        /// Single strings and colors, not four-entry arrays. They begin as English placeholder text
        /// in black and hold whatever message and color are stored later.
        /// </summary>
        public string notice_device_msg = "Notice: Device message.";
        public Color notice_device_color = Color.Black;
        public string notice_config_msg = "Notice: Config message.";
        public Color notice_config_color = Color.Black;
        public string notice_other_msg = "Notice: Other message.";
        public Color notice_other_color = Color.Black;

        /// <summary>
        /// Record type names; like every *_jm array, index 0 is Chinese and index 3 Russian.
        /// </summary>
        public string[] single_jm = { "连续型", "Single", "Unique", "Постоянно" };
        public string[] cumulation_jm = { "累积型", "Cumulation", "Cumul", "Суммарная" };
        /// <summary>
        /// Each array names one language in all four languages: lan_cn_jm[1] is "Chinese" and
        /// lan_fr_jm[0] is 法语. These arrays show the index order shared by every localized array.
        /// </summary>
        public string[] lan_en_jm = { "英文", "English", "Anglais", "Англ." };
        public string[] lan_cn_jm = { "中文", "Chinese", "Chinois", "Китайский язык" };
        public string[] lan_ru_jm = { "俄文", "Russian", "Russe", "Русский язык" };
        public string[] lan_fr_jm = { "法语", "French", "Français", "Французский язык" };
        /// <summary>
        /// The three start-by-temperature modes: below one value, between two, or above one.
        /// </summary>
        public string[] temp_start_below_jm = { "低于温度启动", "start below temp", "Démarrage en dessous de la température", "Запуск при пониженной температуре" };
        public string[] temp_start_between_jm = { "中间温度启动", "start between temp", "Démarrage entre les températures", "Запуск при допустимой температуре" };
        public string[] temp_start_above_jm = { "高于温度启动", "start above temp", "Démarrage au-dessus de la température", "Запуск при повышенной температуре" };
        /// <summary>
        /// Section headings are upper case in English and French, while field labels end with a
        /// colon in most languages.
        /// </summary>
        public string[] label_device_info_jm = { "设备信息", "DEVICE INFORMATION", "INFORMATION ENREGISTREUR", "Информация об устройстве"};
        public string[] label_sn_jm = { "序列号:", "S/N:", "N° de Série :", "S/N:"};
        public string[] label_temp_type_jm = { "温度类型:", "Temp. Type:", "Unité T°:", "Темп."};
        public string[] label_start_type_jm = { "启动类型:", "Start Type:", "Démarrage:", "Метод пуска:"};
        public string[] label_start_mode_jm = { "启动模式:", "Start Mode:", "Mode Dem.:", "Режим пуска:"};
        public string[] label_start_delay_jm = { "启动延时:", "Start Delay:", "Temp. Dem.:", "Отлож. пуск:"};
        public string[] label_start_time_jm = { "定时时间:", "Timing:", "Horaire Prog.:", "Время запуска:"};
        public string[] label_time_out_jm = { "超时:", "Time Out:", "Temps Dépassé:", "Пауза"};
        public string[] label_time_zone_jm = { "时区:", "Time Zone:", "Fuseau H.:", "Час. пояс:"};
        public string[] label_log_interval_jm = { "记录间隔:", "Log Interval:", "Intervalle M.:", "Интервал:"};
        public string[] label_log_cycle_jm = { "记录周期:", "Log Cycle:", "Durée Enr.:", "Период:"};
        public string[] label_points1_jm = { "点数:", "Points:", "Points:", "Точки записи"};
        public string[] label_trip_info_jm = { "追溯信息", "TRIP INFORMATION", "COMMENTAIRES ENREGISTREMENT", "Информация об отслеживании"};
        /// <summary>
        /// Each entry ends with a colon and a space, so a remaining-character count can follow it
        /// directly.
        /// </summary>
        public string[] label_trip_max_char_nums_jm = { "最大120个英文字符,当前剩余字符数为: ", 
				"120 characters maximum, currently characters remaining: ", "120 caractères maximum, caractères restants: ", "Максимум 120 символов, осталось доступных символов:" };
        /// <summary>
        /// In French and Russian the three alarm headings share one text, so only the Chinese and
        /// English entries show which alarm is meant.
        /// </summary>
        public string[] label_temp_alarm1_jm = { "温度报警1", "TEMP ALARM1", "ALARMES", "Сигнал тревоги"};
        public string[] label_temp_alarm2_jm = { "温度报警2", "TEMP ALARM2", "ALARMES", "Сигнал тревоги"};
        public string[] label_temp_alarm3_jm = { "温度报警3", "TEMP ALARM3", "ALARMES", "Сигнал тревоги"};
        public string[] label_temp_alarm_type_jm = { "报警类型:", "Alarm type:", "Type:", "Тип сигнала тревоги:"};
        public string[] label_temp_alarm_value_jm = { "参数:", "Parameter:", "Valeur:", "Значение:"};
        public string[] label_temp_alarm_delay_jm = { "报警延时:", "Alarm Delay:", "Temporisation:", "Отложенный:"};
        public string[] label_humidity_alarm_jm = { "湿度报警", "HUMIDITY ALARM", "Alarme d'humidité", "Сигнал тревоги о влажности"};
        public string[] label_hum_alarm_type_jm = { "报警类型", "Alarm type:", "Type d'alarme", "Тип сигнала тревоги"};
        public string[] label_hum_alarm_low_jm = { "低湿限:", "Alarm Low:", "Alarme basse:", "Тревога низкий уровень влажности"};
        public string[] label_hum_alarm_high_jm = { "高湿限:", "Alarm High:", "Alarme haute:", "Тревога высокий уровень влажности"};
        public string[] label_device_status_jm = { "设备状态", "DEVICE STATUS", "STATUT ENREGISTREUR", "Статус устройства"};
        public string[] label_hard_check_jm = { "硬件校验:", "Hardware Check:", "Vérification Matériel:", "Проверка устр-ва"};
        public string[] label_device_connect_jm = { "设备连接:", "Device Connect:", "Etat de la Connexion:", "Подкл. устр-ва"};
        public string[] label_features_jm = { "其他功能", "OTHER FUNCTIONS", "AUTRES FONCTIONS", "Другие функции"};
        /// <summary>
        /// Labels for on/off device options; each ends in a colon in every language.
        /// </summary>
        public string[] label_manual_stop_jm = { "禁止手动停止:", "Forbid Manual Stop:", "Inactivation Bouton Stop:", "Запрет ручной останов.:"};
        public string[] label_restart_jm = { "重启:", "Restart:", "Redémarrage:", "Перезапуск:"};
        public string[] label_usbNoStop_jm = { "USB不停止:", "USB NO STOP:", "L'USB ne s'arrête pas:", "Отчет без стопа:"};
        public string[] label_lightEnable_jm = { "光感:", "Light enable:", "Lumière Activée:", "Включение подсветки:"};
        public string[] label_auto_config_jm = { "自动配置:", "Auto Config:", "Configuration en Rafale:", "Авто настройка:"};
        public string[] label_open_detect_jm = { "开箱检测:", "Open Detect:", "Détection d’ouverture:", "Открытое обнаружение:"};
        public string[] label_disable_on_jm = { "屏幕常显:", "Display always on:", "Affichage toujours activé:", "Дисплей всегда включен:"};
        public string[] label_operate_jm = { "操作", "OPERATE", "ACTIONS", "Управление"};
        /// <summary>
        /// Button captions for writing a configuration to the device and for reading it back.
        /// </summary>
        public string[] button_write_jm = { "配置", "Submit", "Configurer", "Сохранить"};
        public string[] button_read_jm = { "读取", "Read", "Info", "Читать"};
        public string[] label_password_jm = { "密码:", "Password:", "Passcode:", "Пароль"};
        public string[] label_reportLan_jm = { "报告语言:", "Report Lan:", "Rapport:", "Отчет"};
        public string[] label_userConfig_jm = { "用户信息", "User Configuration", "CONFIGURATION UTILISATEUR", "Настройки пользователя"};
        public string[] label_Udisk_jm = { "盘符:", "UDISK:", "Disque U:", "UDISK"};
        public string[] label_companyName_jm = { "公司:", "Company Name:", "Entreprise:", "Название компании"};
        public string[] label_url_jm = { "网址:", "URL:", "URL:", "URL"};
        public string[] label_heading_jm = { "抬头:", "Head:", "Entête:", "Раздел"};
        public string[] label_adjustKeep_jm = { "校准保持:", "Adjust maintain:", "Ajuster le maintien:", "Настройка калибровки"};



        public string[] top_temp_start_jm = { "开启\"超时\"选项，可以设置启动延时时间；当延时时间到了之后，即使温度不满足记录条件也会开始记录。",
				"Once enable \"Time Out\", Even if the temperature is not met, it will still turn on.", "Une fois l’option «\u00A0Temps dépassé\u00A0» activée, à l’issue du délai au démarrage, l'enregistrement commencera même si la température ne satisfait pas les conditions de déclenchement.", "Если нажать \"Пауза\", даже если температура не задана, он все равно включится." };
        /// <summary>
        /// The tips for individual options start with "-&gt;" in all four languages, unlike the
        /// plain tips before and after them.
        /// </summary>
        public string[] tip_forbid_manual_jm = { "->开启\"禁止手动停止\"选项，设备无法用按键停止。", 
			"->Once enable \"Forbid Manual Stop\" function, device cannot be stopped by pressing the button.", "->Une fois la fonction \"Inactivation Bouton Stop\" activée, l'appareil ne peut pas être arrêté en appuyant sur le bouton.", "->После включения функции \"Запретить ручную остановку\" устройство не может быть остановлено нажатием кнопки." };
        public string[] tip_auto_config_jm = { "->开启\"自动配置\"选项，当配置设备时，无需按键配置键，直接将设备插入电脑即可自动完成配置。", 
			"->Once enable \"Auto Config\", the device will finish configuration automatically once connect to PC.", "->Une fois la fonction \"Configuration en Rafale\" activée, l'appareil terminera la configuration automatiquement dès qu'il sera connecté au PC.", "->Если включить \"Автонастройку\", устройство автоматически завершит настройку после подключения к ПК. " };
        public string[] tip_restart_jm = { "->开启\"重启\"选项，设备无需重新配置即可重新启动。","->Once enable \"Restart\", device can be started without reconfiguration.", "->Une fois la fonction \"Redémarrage\" activée, l’appareil redémarrera sans nécessiter une nouvelle configuration.", "->После включения функции \"Перезапуск\" устройство может быть запущено без перенастройки." };
        public string[] tip_ledFre_jm = { "->设置设备记录中，led的闪烁频率。", "->Set the flashing frequency of the LED in the device record.", "->régler la fréquence de clignotement de la LED dans l'enregistrement de l'appareil.", "->Установить частоту сцинтилляции led в записи устройства." };
        /// <summary>
        /// Points the user to the manual connect button, whose label text is
        /// label_device_connect_jm.
        /// </summary>
        public string[] tip_connect_jm = { "点击设备连接按钮，可手动连接设备。", "Click \"Device Connect\" button to connect logger manually.", "Cliquez sur le bouton \"Connecter l'appareil\" pour connecter l’enregistreur manuellement.", "Нажмите кнопку \"Подключение устройства\", чтобы подключить регистратор вручную." };
        public string[] tool_lan_jm = { "语言", "Languages", "Langues", "Язык" };
        public string[] tool_help_jm = { "帮助","Help", "Aide", "Помощь" };
        public string[] tool_device_jm = { "设备","Device",  "Appareil", "Устройство" };
        public string[] tool_data_jm = { "数据处理","Data", "Données", "Данные" };
        public string[] tool_use_jm = { "使用说明","How to use", "Comment utiliser", "Как использовать" };
        /// <summary>
        /// The last three entries keep the same product name unchanged; only the Chinese entry
        /// translates the word "About".
        /// </summary>
        public string[] tool_about_jm = { "关于TempSir","About TempSir", "About TempSir", "About TempSir" };
        #endregion
        #region 多语言 本文件为中文版本的下位机通讯中提示信息
        /// <summary>
        /// Most device-communication messages below carry their own warning or notice prefix inside
        /// the translated text.
        /// </summary>
        public string[] waring_device_get_device_msg_str	=	{"警告: 获取硬件设备信息异常!",		"Warning: hardware msg error!",						"Avertissement : Message d’Erreur de l’Appareil !",						"Предупреждение: аппаратная ошибка msg! " };

        public string[] waring_device_check_str =	{"警告: 硬件设备校验出现异常!",							"Warning: hardware check error!",												"Avertissement : Erreur de vérification de l’appareil !",					"Предупреждение: ошибка проверки оборудования!" };
        public string[] waring_device_check_battery_low_str	=	{"警告: 电池电量低，无法进行配置!",		"Warning: battery low, unable to config!",								"Avertissement : Batterie faible, impossible de configurer !",		"Предупреждение: батарея разряжена, настройка невозможна!" };
        public string[] ok_device_state_str	=	{"通知: 设备状态正常!",						"Notice: device state OK!",													"Information: État de l'appareil OK !",																	"Внимание: состояние устройства в порядке! " };
        /// <summary>
        /// In-progress notice for flash erasing; notice_device_flash_erase_ok_str is its completion
        /// counterpart.
        /// </summary>
        public string[] notice_device_flash_erasing_str	=	{"通知: 存储器擦擦除中......",		"Notice: device flash erasing…",								"Information : Effacement de la mémoire flash de l'appareil…",	"Внимание: удаление данных с флэш-памяти устройства…" };
        public string[] notice_device_config_str =	{"通知: 配置中,请稍后......",					"Notice: Waiting for configuration…",						"Information: En attente de configuration…",														"Внимание: Осуществляется настройка… " };
        public string[] notice_device_flash_erase_ok_str	=	{"通知: 存储器擦擦除成功.",	"Notice: device flash erase completed.",								"Information: Effacement de la mémoire flash de l'appareil terminé.",		"Внимание: завершено удаление данных на флэш-памяти устройства." };
        public string[] waring_device_msg_too_long_str	=	{"用户信息太长，保持在100个字符以内（包含空格）!",		
																						" Trip info too long, please keep within 100 characters (include space)!",
																						"Commentaires trop longs. Veuillez les limiter à 100 caractères (espaces inclus) !",
																						"Слишком много символов, пожалуйста, не превышайте 100 символов (включая пробел)!" };
        public string[] ok_device_config_str	=	{"通知: 配置成功!",							"Notice: config successfully!",													"Information : Configuration réussie !",											"Внимание: настройка прошла успешно!" };
        public string[] waring_device_config_param_str =	{"警告: 配置参数错误",			"Warning: configuration param error!",									"Avertissement : Erreur de paramètre de configuration !",		"Предупреждение: ошибка в параметрах конфигурации!" };
        public string[] waring_device_null_str	=	{"未发现记录仪设备!",							"No device found!",																"Aucun appareil détecté !",																	"Устройство не найдено" };
        /// <summary>
        /// The quoted YES/NO words name the dialog's choices and are translated together with the
        /// rest of each entry.
        /// </summary>
        public string[] Notice_device_format_flash_str	=	{"配置设备会格式化之前的数据，点击\"是\"继续配置，点击\"否\"取消配置!",		
																						"To start a new configuration, the current data will be formatted, click \"YES\" to continue, click \"NO\" to cancel!",
																						"Pour commencer une nouvelle configuration, les données actuelles seront formatées. Cliquez sur \"OUI\" pour continuer, cliquez sur \"NON\" pour annuler !",
																						"Если начать новую настройку, текущие данные будут удалены, нажмите \"ДА\" для продолжения, нажмите \"НЕТ\" для отмены!" };
        public string[] Notice_device_format_flash_select_str	=	{"不再显示",	"No remind",	"Ne plus rappeler",	"Без напоминаний" };

        /// <summary>
        /// Same prompt as above, with a leading note that automatic configuration is on.
        /// </summary>
        public string[] Notice_device_auto_config_format_flash_str	=	{"自动配置已开启!配置设备会格式化之前的数据，点击\"是\"继续配置，点击\"否\"取消配置!",		
																						"Automatic configuration has been enabled! To start a new configuration, the current data will be formatted, click \"YES\" to continue, click \"NO\" to cancel!",
																						"La configuration automatique a été activée ! Pour commencer une nouvelle configuration, les données actuelles seront formatées. Cliquez sur \"OUI\" pour continuer, cliquez sur \"NON\" pour annuler !",
																						"Автоматическая настройка включена! Если начать новую настройку, текущие данные будут удалены, нажмите \"ДА\" для продолжения, нажмите \"НЕТ\" для отмены!" };

        /// <summary>
        /// Ends with a colon so an error code can be appended.
        /// </summary>
        public string[] waring_device_error_back_data_str =	{"设备返回数据异常，异常编码:",	"Device back data error, error code:",					"Erreur de données de l'appareil, code d'erreur :",								"Ошибка возврата данных устройства, код ошибки:" };
        public string[] waring_device_error_read_data_str =	{"设备读取异常!",	"Device read error!",																"Erreur de lecture de l'appareil !",													"Ошибка считывания с устройства!" };
        public string[] waring_device_error_write_data_str =	{"设备写入异常!",					"Device write error!",																"Erreur d'écriture de l'appareil !",														"Ошибка записи на устройство! " };
        /// <summary>
        /// Two read-config failures: a generic read error, and one for a device that has no
        /// configuration.
        /// </summary>
        public string[] waring_device_error_read_config_data_str	=	{"设备配置信息读取异常!",	"Configuration information read error!",							"Erreur de lecture des informations de configuration !",						"Ошибка чтения настроек!" };
        public string[] waring_device_error_read_config_no_config_str	=	{"警告:设备未配置!",		"Warning:device is not configured!",							"Avertissement : L'appareil n'est pas configuré !",									"Предупреждение: устройство не настроено! " };
        public string[] ok_device_get_device_msg_str	=	{"通知: 获取设备配置信息成功!",	"Notice: configuration information read successfully!",		"Information : Informations de configuration lues avec succès !",			"Внимание: настройки успешно прочитаны!" };
        public string[] waring_device_connect_str =	{"通知: 设备已连接!",						"Notice: device connected!",													"Information : Enregistreur connecté !",															"Внимание: устройство подключено! " };
        public string[] waring_device_no_connect_str =	{"通知: 设备未连接!",					"Notice: device not connected!",												"Attention : Enregistreur non connecté !",														"Внимание: устройство не подключено!" };
        /// <summary>
        /// The stated length is 9 in every language.
        /// </summary>
        public string[] waring_barcode_len_str	=	{"警告: 条形码必须为9个字符!",			"Warning: barcode must in 9 digits!",										"Avertissement : Le code-barres doit comporter 9 chiffres !",				"Внимание: штрих-код должен состоять из 9 цифр!" };
        public string[] waring_record_interval_null_str	=	{"警告: 记录间隔不能为空!",			"Warning: log interval required!",										"Avertissement : L'intervalle de mesure ne peut pas être vide !",			"Внимание: интервал записи не может быть пустым!" };
        public string[] waring_record_cycle_null_str =	{"警告: 记录周期不能为空!",						"Warning: log cycle required!",													"Avertissement : Le cycle de mesure ne peut pas être vide !",					"Внимание: период записи не может быть пустым!" };
        public string[] waring_record_interval_zero_str =	{"警告:\u00A0记录间隔不能为0!",				"Warning: log interval cannot be 0!",										"Avertissement : L'intervalle de mesure ne peut pas être 0 !",				"Внимание: интервал записи не может быть равен 0!" };
        public string[] waring_record_cycle_zero_str	=	{"警告: 记录周期不能为0!",			"Warning: log cycle cannot be 0!",											"Avertissement : Le cycle de mesure ne peut pas être 0 !",					"Внимание: период записи не может быть равен 0!" };
        /// <summary>
        /// Shown when the log cycle is shorter than the log interval, which is the same condition
        /// the name describes from the other side.
        /// </summary>
        public string[] waring_interval_more_then_cycle_str	=	{"警告: 记录周期小于记录间隔,请重新设置!",	
																																"Warning: log cycle less than log interval, please reset!",
																																"Avertissement : Le cycle de mesure est incompatible à l'intervalle de mesure, veuillez réinitialiser !",
																																"Внимание: период записи не может быть меньше интервала записи, пожалуйста, измените настройки!" };

        /// <summary>
        /// A general over-limit warning, plus two halves for a detailed one. str1 ends just before
        /// a number and str2 starts with a comma, so a maximum point count fits between them, e.g.
        /// "...maximum is " + count + ",try shorter log cycle...".
        /// </summary>
        public string[] waring_more_then_max_points_str	=	{"警告: 总记录点数超过上限",		"Warning: total points exceeds the upper limit.",													"Avertissement : Overcap total de points",									"Внимание: общее количество записей превышает лимит" };
        public string[] waring_more_then_max_points_str1	=	{"警告: 总记录点数上限为",		"Warning: total recording points maximum is ",										"Avertissement : Le nombre total de points d'enregistrement maximum est",		"Предупреждение: максимальное количество записей составляет" };
        public string[] waring_more_then_max_points_str2	=	{",可通过减小记录周期或增加记录间隔来修正!", ",try shorter log cycle or increase log interval!",
																"Corrigez en réduisant le cycle de mesure ou en augmentant l'intervalle de mesure !", "Попробуйте уменьшить период записи или увеличить интервал записи!" };
        /// <summary>
        /// Required-field warnings; each names one input that may not be left empty.
        /// </summary>
        public string[] waring_start_delay_null_str	=	{"警告: 启动延时不能为空!",		"Warning: start delay required!",														"Avertissement : Le délai de démarrage ne peut pas être vide !",						"Внимание: отложенный старт не установлен!" };
        public string[] waring_alarm_delay_null_str	=	{"警告: 报警延时不能为空!",			"Warning: alarm delay required!",														"Avertissement : Le délai d'alarme ne peut pas être vide !",									"Внимание: режим тревоги не установлен!" };
        public string[] waring_start_mode_temp_null_str	=	{"警告: 启动温度不能为空!",		"Warning: temp required!",															"Avertissement : La température de démarrage ne peut pas être vide !",			"Внимание: не задана температура! " };
        /// <summary>
        /// Requires the right-hand start temperature to be higher than the left-hand one.
        /// </summary>
        public string[] waring_start_mode_temp_high_low__str	=	{"警告: 启动温度高温需要大于低温!",
				"Warning: right temp value should higher than left temp value!", "Avertissement : La valeur de température de droite doit être supérieure à la valeur de température de gauche !", "Внимание: значение температуры справа должно быть выше чем слева!" };

        public string[] waring_alarm_null_str	=	{"警告: 温度温报警线不能为空!",			"Warning: temp alarm required!",														"Avertissement : La ligne d'alarme de température ne peut pas être vide !",					"Внимание: тревога о нарушении температурного режима на задана!" };
        public string[] waring_alarm_low_null_str	=	{"警告: 温度报警线不能为空!",			"Warning: temp alarm required!",														"Avertissement : La ligne d'alarme de température ne peut pas être vide !",			"Внимание: тревога о понижении температурного режима не задана!" };
        public string[] waring_alarm_high_low_null_str	=	{"警告: 温度报警线异常!",			"Warning: temp alarm error!",															"Avertissement : Erreur d'alarme de température !",													"Предупреждение: тревога о повышении температурного режима не задана!" };
        /// <summary>
        /// The high and low humidity alarm lines each have their own empty-field warning.
        /// </summary>
        public string[] waring_hum_alarm_high_null_str	=	{"警告: 湿度高温报警线不能为空!",		"Warning: humidity alarm high required!",											"Avertissement : La ligne d'alarme d'humidité haute ne peut pas être vide !",		"Предупреждение: тревога о повышении режима влажности не задана!" };
        public string[] waring_hum_alarm_low_null_str	=	{"警告: 湿度低温报警线不能为空!",			"Warning: humidity alarm low required!",										"Avertissement : La ligne d'alarme d'humidité basse ne peut pas être vide !",		"Предупреждение: тревога о снижении  режима влажности не задана!" };
        /// <summary>
        /// A low alarm line equal to the high line is also rejected, as the Chinese and French
        /// texts say "greater than or equal".
        /// </summary>
        public string[] waring_alarm_low_more_then_high_str	=	{"警告: 温度低温报警线不能大于或等于高温报警线!",
											"Warning: temp alarm low should below alarm high!", "Avertissement : La ligne d'alarme de température basse ne peut pas être supérieure ou égale à la ligne d'alarme de température haute !", "Предупреждение: значение нижнего порога тревоги по температуре должно быть меньше верхнего порога тревоги!" };
        public string[] waring_hum_alarm_low_more_then_high_str	=	{"警告: 湿度低温报警线不能大于或等于高温报警线!",
									"Warning: humidity alarm low should below alarm high!", "Avertissement : La ligne d'alarme d'humidité basse ne peut pas être supérieure ou égale à la ligne d'alarme d'humidité haute !", "Предупреждение: значение нижнего порога тревоги по влажности должно быть меньше верхнего порога тревоги!" };
        /// <summary>
        /// This text limits trip info to 4 lines.
        /// </summary>
        public string[] waring_message_line_more_then_4_str	=	{"警告: 用户信息不能超过4行!",
											"Warning: Trip info cannot exceed 4 lines!", "Avertissement : Les informations utilisateur ne peuvent pas dépasser 4 lignes !", "Предупреждение: Информация не может превышать 4 строк!" };
        public string[] waring_chinese_is_not_allow_str	=	{"警告: 不能输入中文!",			"Warning: Chinese is not allowed!",												"Avertissement : Les caractères chinois ne sont pas autorisés !",					"Предупреждение: Использование китайского языка запрещено!" };
        public string[] waring_timing_must_big_one_min_str	=	{"定时时间应大于当前设置的时区时间至少1分钟!",
										"Timing must later at least 1 min than the current time zone time!", "Le temps de minuterie doit être d'au moins 1 minute supérieur à l'heure actuelle du fuseau horaire !", "Время должно быть как минимум на 1 минуту позже текущего времени часового пояса!" };
        /// <summary>
        /// States a 30-day ceiling for the timed start.
        /// </summary>
        public string[] waring_timing_big_30_days_str	=	{"最大定时时间为30天，请重新设置。",
										"The maximum timing is 30 days, please reconfigure.", "Le temps de minuterie maximum est de 30 jours, veuillez le réinitialiser.", "Максимальный срок - 30 дней, пожалуйста, измените настройку. " };
        public string[] waring_message_wrong_str =	{"信息输入有误!",				"Input message not correct!",													"Informations incorrectes !",																"Введенное сообщение неверно!" };
        /// <summary>
        /// Generic dialog words, used as titles and button captions by language.
        /// </summary>
        public string[] waring_str	=	{"警告",									"Warning",																"Avertissement",																													"Предупреждение" };
		public string[] notice_str = { "注意", "Notice", "Avis", "Уведомление" };
		public string[] error_str = { "错误", "Error", "Erreur", "Ошибка" };
        public string[] sure_str =    {"确定", "OK", "OK", "ОК "};
		public string[] yes_str = { "是", "YES", "OUI", "Да" };
        /// <summary>
        /// Both csv messages ask the user to close a file that is open elsewhere before
        /// configuring.
        /// </summary>
        public string[] waring_csv_error_str =	{"record.csv文件被打开了，请关闭后再配置!",		"\"record.csv\" is opened, please close it to config!",										"\"record.csv\" est ouvert, veuillez le fermer pour configurer !",						"Файл Record.csv открыт, закройте его и настройте заново!" };
        public string[] waring_csv_last_error_str	=	{"last.csv文件被打开了，请关闭后再配置!",			"\"last.csv\" is opened, please close it to config!",											"\"last.csv\" est ouvert, veuillez le fermer pour configurer !",							"Файл Last.csv открыт. Закройте его и повторите настройку! " };
        /// <summary>
        /// Refusal text for single-use devices. The HW_* strings below describe how long, or how
        /// many times, a device can be used.
        /// </summary>
        public string[] waring_single_use_str =	{"当前设备为一次性使用产品，无法进行连接配置!",		"Current device is a single use product and cannot be configured!",					"L'appareil actuel est un produit à usage unique et ne peut pas être configuré !",				"Данное устройство является одноразовым и не подлежит настройке для подключения!" };
		/// <summary>
		/// Several of these begin with a space in the Chinese and English entries, so they read
		/// correctly when placed after other text.
		/// </summary>
		public string[] HW_suggest_use_time_len_str = { " 常温或冷藏,参考使用时长(天): ", "Room temperature or refrigerated, reference usage time(days): ", "Température ambiante ou réfrigérée temps d'utilisation de référence (jours) :", "При комнатной температуре или в холодильнике, ориентировочное время использования (дни):" };
		public string[] HW_long_then_2Years_str = { " >2 年", " >2 years", ">2 années", "2 года" };
		public string[] HW_suggest_use_time_len_single_can_use_str = { " 可使用次数: 1", " Usable times: 1", "Nombre d'utilisations restantes : 1", "Время использования: 1 " };
		public string[] HW_suggest_use_time_len_single_can_not_use_str = { " 使用次数: 0", " Usable times: 0", "Nombre d'utilisations : 0", "Время использования: 0" };
		public string[] HW_single_str = { "(单次性使用)", "(Single)", "Usage unique", "Одноразовое использование" };
		public string[] HW_single_can_usb_days = { "天", " days remaining", "jours restants", "Оставшиеся дни" };
        public string[] waring_logo_no_find_str =	{"警告:未找到指定图标文件!",			"Waring:The specified logo file was not found!",								"Attention: le fichier logo spécifié n'a pas été trouvé!",													"Предупреждение: не найден указанный файл логотипа!"};
        /// <summary>
        /// States a 16K maximum for the logo file.
        /// </summary>
        public string[] a_lan_notice_logoMoreThanMax =	{"警告: logo文件超过最大限制，最大不超过16K!",	
							"Warning: logo file exceeds the limit, maximum not exceeding 16k!",
							"Avertissement: le fichier de logo dépasse la limite et ne dépasse pas 16k maximum",
							"Предупреждение: файл логотипа превышает лимит, максимум не более 16k"};
        /// <summary>
        /// Progress notice for writing the logo; logo_write_fail_str reports a failed write.
        /// </summary>
        public string[] a_lan_notice_logoWriting =	{"通知: logo文件写入中......",			"Notice: logo file writing...",																"Note: le fichier logo est écrit...",																"Примечание: Файл логотипа записывается..."};
        public string[] logo_write_fail_str =	{"通知: Logo写入失败!",				"Notice: Logo write failed!",																						"Note: l'écriture du logo a échoué!",																		"Внимание: не удалось записать логотип!"};
        #endregion

        /// <summary>
        /// Initialized to the local time at form construction, so it holds that moment until code
        /// updates it.
        /// </summary>
        private System.DateTime textBox_barcode_time = DateTime.Now;
        /// <summary>
        /// The detail form is created with the main form, one instance per main_form, rather than
        /// when it is first shown.
        /// </summary>
        private detail_data detail_data_form = new detail_data();
    }
}
