namespace BriraRa.Project.Flow
{
    /// <summary>
    /// A predefined flume of a standard size: its width and the coefficients of its standard flow formula.
    /// </summary>
    public sealed class StandardFlumeData
    {
        public StandardFlumeData(float w, float a, float b, float c, float d)
        {
            this.W = w;
            this.A = a;
            this.B = b;
            this.C = c;
            this.D = d;
        }

        public float W { get; private set; }
        public float A { get; private set; }
        public float B { get; private set; }
        public float C { get; private set; }
        public float D { get; private set; }
    }
}
