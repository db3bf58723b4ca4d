# Simulated "hacking" show for the launcher: writes random hex and progress bars to the console.
# It connects to nothing, reads no file and changes nothing.
$steps = @(
    'Verbinde mit dem Zielsystem',
    'Umgehe die Firewall',
    'Knacke Passwoerter',
    'Lade Daten herunter',
    'Verwische die Spuren'
)

foreach ($step in $steps)
{
    Write-Host ">> $step ..."
    for ($line = 0; $line -lt 4; $line++)
    {
        $bytes = 1..16 | ForEach-Object { '{0:X2}' -f (Get-Random -Maximum 256) }
        Write-Host ('   ' + ($bytes -join ' '))
        Start-Sleep -Milliseconds 60
    }
    for ($percent = 0; $percent -le 100; $percent += 10)
    {
        $bar = ('#' * ($percent / 10)).PadRight(10, '.')
        Write-Host -NoNewline ("`r   [$bar] $percent%")
        Start-Sleep -Milliseconds 40
    }
    Write-Host ''
}

Write-Host ''
Write-Host 'ZUGRIFF GEWAEHRT.'
exit 0
