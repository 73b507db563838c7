/*
 * Holds the registry of product feature types, filled once by the static constructor. Each factory
 * is called once at registration to produce a sample instance. That sample goes into the shared
 * list used for lookups by id or initials, and the factory is stored under the sample's ProductId
 * so CreateByProductId can return fresh instances.
 */
using BriraRa.Project.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.Products
{
    public class ProductsFeaturesList
    {
        private static Dictionary<ProductId, Func<AbstractDevicesFeatures>> productsFactory;
        private static List<AbstractDevicesFeatures> products;


        static ProductsFeaturesList()
        {
            productsFactory = new Dictionary<ProductId, Func<AbstractDevicesFeatures>>();
            products = new List<AbstractDevicesFeatures>();

            // Two registrations with the same ProductId make Dictionary.Add throw, which fails the
            // type initializer.
            AddProduct(() => { return new EE_400Features(); });
            AddProduct(() => { return new LevelMaidFeatures(); });
            AddProduct(() => { return new MermaidFeatures(); });
            AddProduct(() => { return new FlowMaidFeatures(); });
            AddProduct(() => { return new PressureMaidFeatures(); });
            AddProduct(() => { return new SensorMaidFeatures(); });
            AddProduct(() => { return new VolucalcHybridFeatures(); });
            AddProduct(() => { return new VolucalcRTFeatures(); });
            AddProduct(() => { return new VolucalcScadaFeatures(); });
            AddProduct(() => { return new VolucalcVSFeatures(); });
        }


        /// <summary>
        /// Yields the shared sample instances in registration order, not copies.
        /// </summary>
        public static IEnumerable<AbstractDevicesFeatures> All { get { return products; } }


        public static AbstractDevicesFeatures CreateByProductId(ProductId productId)
        {
            Func<AbstractDevicesFeatures> factory;
            if (productsFactory.TryGetValue(productId, out factory))
            {
                // Each call runs the factory again, giving a new instance separate from the one in
                // All.
                return productsFactory[productId]();
            }
            // Unknown ids throw InvalidConfigurationFileException with the UnknownProduct code.
            throw new InvalidConfigurationFileException((BLOCK_ID)0xFFFF, InvalidConfigurationFileException.ErrorCode.UnknownProduct, productId);
        }


        public static AbstractDevicesFeatures GetByProductId(ProductId productId)
        {
            // Returns null when nothing matches; duplicate ids cannot occur because the dictionary
            // rejects them at registration.
            return products.Where(m => m.ProductId == productId).SingleOrDefault();
        }


        public static AbstractDevicesFeatures GetByProductInitials(string initials)
        {
            // Initials are not checked for duplicates, so two products sharing initials would make
            // SingleOrDefault throw; no match gives null.
            return products.Where(m => (m.Initials == initials)).SingleOrDefault();
        }


        private static void AddProduct(Func<AbstractDevicesFeatures> createProduct)
        {
            var features = createProduct();
            productsFactory.Add(features.ProductId, createProduct);
            products.Add(features);
        }
    }
}
