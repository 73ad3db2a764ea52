/*
 * Lists what a DepthDataGridView can be set to show; DEPTH is its only value.
 */
namespace bcoin
{
    public enum DataGridView_Content_Type
    {
        DEPTH
    }
}
