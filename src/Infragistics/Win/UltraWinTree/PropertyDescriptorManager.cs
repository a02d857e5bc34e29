/*
 * Caches PropertyDescriptorInfo wrappers so that equal descriptor sets share one instance. Each
 * call builds a fresh wrapper and uses it as a lookup key. If the table already holds an equal
 * key, the stored wrapper is returned. Otherwise the fresh one is added and returned.
 */
using System.ComponentModel;
using System.Collections;

namespace Infragistics.Win.UltraWinTree
{
    internal class PropertyDescriptorManager : Infragistics.Shared.DisposableObject
    {
        /// <summary>
        /// Maps each wrapper to itself, so a lookup with an equal fresh wrapper yields the stored
        /// instance.
        /// </summary>
        private Hashtable propCollectionHash;

        public PropertyDescriptorManager()
        {
            this.propCollectionHash = new Hashtable();
        }

        public PropertyDescriptorInfo GetPropDescWrapper(PropertyDescriptorCollection props)
        {
            PropertyDescriptorInfo pdWrapper = new PropertyDescriptorInfo(props);
            // The Hashtable indexer returns null for a missing key, so null means no equal wrapper
            // is cached yet.
            PropertyDescriptorInfo pdWrapperFromHash = this.propCollectionHash[pdWrapper] as PropertyDescriptorInfo;
            if (pdWrapperFromHash != null)
            {
                return pdWrapperFromHash;
            }
            else
            {
                this.propCollectionHash.Add(pdWrapper, pdWrapper);
                return pdWrapper;
            }
        }

        public PropertyDescriptorInfo GetPropDescWrapper(PropertyDescriptor prop)
        {
            // Wraps the single descriptor in a one-element collection so it shares the same cache
            // as whole collections.
            PropertyDescriptorCollection propColl = new PropertyDescriptorCollection(new PropertyDescriptor[] { prop });
            PropertyDescriptorInfo pdWrapper = new PropertyDescriptorInfo(propColl);
            PropertyDescriptorInfo pdWrapperFromHash = this.propCollectionHash[pdWrapper] as PropertyDescriptorInfo;
            if (pdWrapperFromHash != null)
            {
                return pdWrapperFromHash;
            }
            else
            {
                this.propCollectionHash.Add(pdWrapper, pdWrapper);
                return pdWrapper;
            }
        }

        protected override void OnDispose()
        {
            // Drops the table's references to the cached wrappers.
            this.propCollectionHash = null;
        }
    }
}
