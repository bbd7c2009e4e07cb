/*
 * Lists seven monitored or controlled station types, valued 0 through 6.
 */
namespace N8000
{
    public enum StationType_N8000
    {
        // 監視・制御対象機器種
        n8000ms,

        n8010ms,

        n8011ms,

        n8020ms,

        n8031ms,

        n8033ms,

        n8050ds
    }
}
