namespace Lorvotro.MAP_LIST_DLL
{
    /// <summary>
    /// One row of listView1. The XAML binds Image, Name, Channel and foreGround, and the Sort
    /// methods sort the view by sortingName, Name and Channel, so these are properties.
    /// </summary>
    public class F_List
    {
        public string Image { get; set; }
        public string Name { get; set; }
        public string Channel { get; set; }
        public string fullpath { get; set; }
        public string foreGround { get; set; }
        public string sortingName { get; set; }
    }
}
