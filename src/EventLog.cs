namespace EventLog
{
}
