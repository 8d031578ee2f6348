public enum WorkStatus
{
    Running,
    RanToCompletion,
    Faulted,
    Canceled
}
