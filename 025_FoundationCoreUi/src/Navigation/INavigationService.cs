/*
 * Declares a contract that registers pairs of types for views and view models and creates a view
 * for a given view model, plus two navigation enums.
 */
namespace Foundation.Core.Ui.Navigation {
	//----------------------------------------------------------------------

	public interface IResolveViewForViewModelService {
		void AddMapping(NavigationMapping<System.Type, System.Type> navigationMapping);

		void AddMappings(System.Collections.Generic.IEnumerable<NavigationMapping<System.Type, System.Type>> mappings);

		/// <summary>
		/// The result is typed object, so callers cast it to the view type they expect.
		/// </summary>
		object CreateForViewModel<TView, TViewModel>(TViewModel viewModel);
	}

	//----------------------------------------------------------------------

	public enum NavigationFeature {
		None,
		Navigator
	}

	//----------------------------------------------------------------------

	public enum NavigationMode {
		None,
		Normal,
		Modal
	}

	//----------------------------------------------------------------------
}
//----------------------------------------------------------------------
