namespace BriraRa.BraveTia.Configurator
{
    /// <summary>
    /// An object to inspect (Data) and the window it belongs to (Owner).
    /// </summary>
    public class PropertyInfoContext<TOwner, TData>
    {
        private readonly TOwner owner;
        private readonly TData data;

        public PropertyInfoContext(TOwner owner, TData data)
        {
            this.owner = owner;
            this.data = data;
        }

        public TOwner Owner
        {
            get { return this.owner; }
        }

        public TData Data
        {
            get { return this.data; }
        }
    }
}
