/*
 * Defines the RT product, which defaults to the combinations flow algorithm; it adds no features,
 * and the base IsFlowAlgorithmSupported accepts that algorithm through its default branch.
 */
using BriraRa.Project.Configuration;
using System.Drawing;

namespace BriraRa.Project.Products
{
    public sealed class VolucalcRTFeatures : VolucalcFeaturesBase
    {
        public VolucalcRTFeatures()
            : base(ProductId.VolucalcRT, "RT")
        {
        }


        public override void Accept(IProductVisitor visitor)
        {
            visitor.Visit(this);
        }


        public override FlowAlgorithm DefaultFlowAlgorithm { get { return FlowAlgorithm.CombinationsFlow; } }


        public override Image Image { get { return ProductsResources.VolucalcRT; } }


        public override string ProductName { get { return ProductsResources.DeviceVolucalcRT; } }
    }
}
