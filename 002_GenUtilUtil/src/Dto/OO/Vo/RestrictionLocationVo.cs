namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A place on a permit's route with a restriction: a closure (CompleteCloser "1"), a
    /// restriction (Warning 0) or a warning (Warning 1, CompleteCloser "0").
    /// </summary>
    public class RestrictionLocationVo
    {
        public string Location { get; set; }
        public int Warning { get; set; }
        public string CompleteCloser { get; set; }
    }
}
