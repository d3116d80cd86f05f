/*
 * Binds a native stock model reference to the UI by resolving its IStockModelReference model from
 * a model proxy and passing both model and proxy to the native bindable base. It adds no
 * properties of its own.
 */
namespace JobSetup.ViewModels
{
    public class StockModelReferenceViewModel : ManagedUI.Interop.NativeBindableViewModel
    {
        public unsafe StockModelReferenceViewModel(global::IObservableModelProxy* proxy)
            : base(global::ManagedUI.Interop.NativeBridge.ModelOf<global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockModelReference>(proxy), proxy)
        {
        }

        #region IDisposable Support

        private bool m_IsDisposed; // To detect redundant calls

        override protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!m_IsDisposed)
                {
                    m_IsDisposed = true;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
