namespace Goals.Model
{
    /// <summary>
    /// One member of the network
    /// </summary>
    public class ListModel
    {
        public string ChildCount { get; set; }
        public string ChaildName { get; set; }
        public string child { get; set; }
    }
}
