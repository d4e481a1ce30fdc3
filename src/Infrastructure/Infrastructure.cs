/*
 * Shared plumbing for the search screen: a view-model base that binds itself to a view and raises
 * change notifications, a region name for placing the search view, and an event that carries
 * results.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Events;

namespace Browser.Infrastructure
{
	public interface IView { object DataContext { get; set; } }

	public interface IViewModel { }

	public abstract class ViewModelBase : IViewModel, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected ViewModelBase() { }
		/// <summary>
		/// Passing a view makes this instance its DataContext, so the view's bindings resolve
		/// against the derived view model.
		/// </summary>
		protected ViewModelBase(IView view) { view.DataContext = this; }
		protected void OnPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }
	}

	public static class RegionNames { public const string SearchRegion = "SearchRegion"; }

	// Carries the titles of the series found.
	public class ShowResultsEvent : CompositePresentationEvent<IList<string>> { }
}
