namespace Goals.Model
{
    /// <summary>
    /// One recharge request of the history
    /// </summary>
    public class PaytmModel
    {
        public bool IsGiven { get; set; }
        public string No { get; set; }
        public decimal ReqstAmt { get; set; }
        public string Date { get; set; }
    }
}
