/*
 * Defines the hybrid product: volumetric flow is its default algorithm, and the VolumetricFlow
 * feature is added so that IsFlowAlgorithmSupported accepts its volumetric algorithms.
 */
using BriraRa.Project.Configuration;
using System.Drawing;

namespace BriraRa.Project.Products
{
    public sealed class VolucalcHybridFeatures : VolucalcFeaturesBase
    {
        public VolucalcHybridFeatures()
            : base(ProductId.VolucalcHybrid, "VH")
        {
        }


        public override void Accept(IProductVisitor visitor)
        {
            visitor.Visit(this);
        }


        public override FlowAlgorithm DefaultFlowAlgorithm { get { return FlowAlgorithm.Volumetric; } }


        public override Image Image { get { return ProductsResources.VolucalcHybrid; } }


        public override string ProductName { get { return ProductsResources.DeviceVolucalcHybrid; } }


        public override DeviceFeatures SupportedFeatures { get { return (base.SupportedFeatures | DeviceFeatures.VolumetricFlow); } }
    }
}
