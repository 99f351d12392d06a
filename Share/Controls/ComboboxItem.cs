/*
 * Plain entry holding an integer Id, display Text and a string Tag.
 */
namespace Share.Controls
{
    public class ComboboxItem
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public string Tag { get; set; }
    }
}
