// Stands in for Prism 4, which no registry here serves: only what the search module calls.
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Modularity
{
	public interface IModule { void Initialize(); }
}

namespace Microsoft.Practices.Prism.Regions
{
	public interface IRegionManager { void RegisterViewWithRegion(string regionName, Type viewType); }

	public class RegionManager : IRegionManager
	{
		public Dictionary<string, Type> Views { get; } = new Dictionary<string, Type>();
		/// <summary>
		/// In this stub, registering a region again overwrites the earlier view type, whereas Prism
		/// keeps every view registered for a region.
		/// </summary>
		public void RegisterViewWithRegion(string regionName, Type viewType) { Views[regionName] = viewType; }
	}
}

namespace Microsoft.Practices.Prism.Commands
{
	public class DelegateCommand : ICommand
	{
		private readonly Action _execute;
		private readonly Func<bool> _canExecute;

		public DelegateCommand(Action execute, Func<bool> canExecute) { _execute = execute; _canExecute = canExecute; }
		public event EventHandler CanExecuteChanged;
		public bool CanExecute(object parameter) => _canExecute();
		public void Execute(object parameter) { _execute(); }
		public void RaiseCanExecuteChanged() { CanExecuteChanged?.Invoke(this, EventArgs.Empty); }
	}
}

namespace Microsoft.Practices.Prism.Events
{
	public interface IEventAggregator { TEvent GetEvent<TEvent>() where TEvent : new(); }

	public class EventAggregator : IEventAggregator
	{
		private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

		public TEvent GetEvent<TEvent>() where TEvent : new()
		{
			if (!_events.ContainsKey(typeof(TEvent)))
				_events[typeof(TEvent)] = new TEvent();
			return (TEvent)_events[typeof(TEvent)];
		}
	}

	public class CompositePresentationEvent<TPayload>
	{
		private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

		/// <summary>
		/// This stub holds a strong reference to the action, whereas Prism's Subscribe keeps a weak
		/// one by default.
		/// </summary>
		public void Subscribe(Action<TPayload> action) { _subscribers.Add(action); }
		public void Publish(TPayload payload) { _subscribers.ForEach(subscriber => subscriber(payload)); }
	}
}
