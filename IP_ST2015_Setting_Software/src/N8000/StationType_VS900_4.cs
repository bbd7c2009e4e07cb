/*
 * Lists four monitored or controlled station types, valued 0 through 3.
 */
namespace N8000
{
    public enum StationType_VS900_4
    {
        // 監視・制御対象機器種
        rs450,
        rs460,

        rs470,
        rs480
    }
}
