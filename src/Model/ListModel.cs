namespace Goals.Model
{
    /// <summary>
    /// One member of the network
    /// </summary>
    public class ListModel
    {
        public string ChildId { get; set; }
        public string ChildName { get; set; }
        public string child { get; set; }
    }
}
