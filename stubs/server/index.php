<?php
// Stand-in for the film list's PHP server: users in users.txt, films and their ratings in a JSON file (FILMS_DB).
foreach (file(__DIR__ . '/users.txt', FILE_IGNORE_NEW_LINES | FILE_SKIP_EMPTY_LINES) as $line) {
	[$name, $hash] = explode(' ', $line);
	$users[$name] = $hash;
}
$user = $_POST['user'] ?? '';
if (($users[$user] ?? null) !== ($_POST['hash'] ?? '')) {
	http_response_code(403);
	exit('refused');
}
$db = getenv('FILMS_DB') ?: sys_get_temp_dir() . '/films.json';
$films = file_exists($db) ? json_decode(file_get_contents($db), true) : [];
$list = [];
function average($film) {
	return $film['ratings'] ? array_sum($film['ratings']) / count($film['ratings']) : -1;
}
switch ($_POST['action']) {
	case 'login':
		exit('ok');
	case 'add':
		$films[] = ['name' => $_POST['name'], 'year' => (int)$_POST['year'], 'month' => (int)$_POST['month'], 'link' => '', 'ratings' => []];
		if (isset($_POST['rating'])) {
			$films[count($films) - 1]['ratings'][$user] = (int)$_POST['rating'];
		}
		break;
	case 'rate':
		$films[$_POST['id']]['ratings'][$user] = (int)$_POST['value'];
		break;
	case 'imdb':
		$films[$_POST['id']]['link'] = $_POST['link'];
		break;
	case 'date':
		$list = array_filter($films, fn($film) => $film['year'] == $_POST['year'] && $film['month'] == $_POST['month']);
		break;
	case 'name':
		$list = array_filter($films, fn($film) => stripos($film['name'], $_POST['name']) !== false
			&& ($_POST['mode'] == 'all' || isset($film['ratings'][$user]) == ($_POST['mode'] == 'watched')));
		break;
	case 'rating':
		$list = $films;
		uasort($list, fn($a, $b) => average($b) <=> average($a));
		break;
}
file_put_contents($db, json_encode($films));
foreach ($list as $id => $film) {
	echo $id, "\t", $film['name'], "\t", $film['link'];
	foreach ($film['ratings'] as $name => $value) {
		echo "\t", $name, "\t", $value;
	}
	echo "\n";
}
