namespace ObreTra.Communication
{
    /// <summary>
    /// Text forms of a ModelNumber, as the hardware construction takes them.
    /// </summary>
    public static class ModelNumberMethods
    {
        public static string GetModelNumber(this ModelNumber model)
        {
            return model.ToString();
        }

        public static string GetModelName(this ModelNumber model)
        {
            return model.ToString().Replace('_', '-');
        }
    }
}
