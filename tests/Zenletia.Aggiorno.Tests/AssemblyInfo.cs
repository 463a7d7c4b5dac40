using Microsoft.VisualStudio.TestTools.UnitTesting;

// The workflows share static state (GlobalState, StaticMessagingManager): tests run one at a time.
[assembly: DoNotParallelize]
