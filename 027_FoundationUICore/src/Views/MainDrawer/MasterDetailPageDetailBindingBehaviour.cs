/*
 * Lets a MasterDetailPage take its detail page from a binding. The behaviour copies the page's
 * BindingContext onto itself so that Detail can bind to the view model, and it hands each new
 * Detail value to ContainingMasterDetailPage.DetailDrawerPage. Nothing is forwarded until
 * ContainingMasterDetailPage is set.
 */
using System;
using Xamarin.Forms;

namespace FoundationUI.Core.Views.MainDrawer
{
    public class MasterDetailPageDetailBindingBehaviour : Behavior<MasterDetailPage>
    {
        public MainDrawerPage ContainingMasterDetailPage { get; set; }

        /// <summary>
        /// The default Page is created once, when the property is registered; OnDetailChanged
        /// ignores null and any value that is not a Page.
        /// </summary>
        public static readonly BindableProperty DetailProperty =
            BindableProperty.Create(
                propertyName: "Detail",
                returnType:typeof(Page),
                declaringType:typeof(MasterDetailPageDetailBindingBehaviour),
                defaultValue:new Page(),
                propertyChanged:OnDetailChanged);

        public Page Detail
        {
            get => (Page)GetValue(DetailProperty);
            set => SetValue(DetailProperty, value);
        }

        protected override void OnAttachedTo(MasterDetailPage bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.BindingContextChanged += OnMasterDetailBindingContextChanged;
            // Called once directly so that a BindingContext set before attaching is copied too.
            OnMasterDetailBindingContextChanged(bindable, EventArgs.Empty);
            // A plain Page is not a NavigationPage, so DetailDrawerPage leaves Detail unchanged
            // for it.
            SetDetailPage(this, new Page());
        }

        private void OnMasterDetailBindingContextChanged(object sender, EventArgs e)
        {
            if (!(sender is MasterDetailPage page))
            {
                return;
            }
            BindingContext = page.BindingContext;
        }

        private static void OnDetailChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var detailPageBindingBehavior = bindable as MasterDetailPageDetailBindingBehaviour;
            if (detailPageBindingBehavior == null)
            {
                return;
            }

            if (!(newValue is Page newDetailPage))
            {
                return;
            }
            SetDetailPage(detailPageBindingBehavior, newDetailPage);
        }

        /// <summary>
        /// Does nothing while ContainingMasterDetailPage is null; a Detail value that arrives
        /// before it is assigned is not replayed later.
        /// </summary>
        private static void SetDetailPage(MasterDetailPageDetailBindingBehaviour behavior, Page newDetailPage)
        {
            var containingView = behavior.ContainingMasterDetailPage;

            if (containingView == null)
            {
                return;
            }

            containingView.DetailDrawerPage = newDetailPage;
        }
    }
}
