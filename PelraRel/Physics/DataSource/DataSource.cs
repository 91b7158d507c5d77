// Callers name the enums of namespace PelraRel.Physics.DataSource as DataSource.LocationType and
// DataSource.SimulationType from files that only import PelraRel.Physics; a using directive does
// not bring a nested namespace into scope, so this alias does, for the whole library.
global using DataSource = PelraRel.Physics.DataSource;
