namespace ConfigurationSoft
{
    /// <summary>
    /// Record kind written at the head of each record and in each field of a settings file. The
    /// values match DBTable and the kinds that SetPI8File dispatches on.
    /// </summary>
    public enum SYS_DB_CMD : int
    {
        DB_CMD_APP_SET_AFCONT = 11,
        DB_CMD_APP_SET_TIMEEVENT = 12,
        DB_CMD_APP_SET_MI = 13,
        DB_CMD_APP_SET_CO = 14,
        DB_CMD_APP_SET_CONTACT = 15,
        DB_CMD_APP_SET_TRANSFER = 16,
        DB_CMD_APP_SET_SCAN_MONITOR_GROUP = 17,
        DB_CMD_APP_SET_AUDIO_TRIGGER = 18,
        DB_CMD_APP_SET_STA_IP2016 = 201,
    }
}
