// Smart A's 사업소득관리 > 거주자 사업소득간이지급명세서 view (stand-in): pick the month (신고대상 필터), 삭제 후
// 재작성 loads the month's payments from wehago.json (company.gani["yyyy-MM"] = {count: 지급건수, amount: 지급액,
// tax: 소득세, local: 지방소득세}; a month in company.errors shows an error image), 마감 then 신고하기 files it
// (POST /__smarta/file, kept in wehago_filed.json); a filed month is not written again.
MENUS['사업소득관리']['거주자 사업소득간이지급명세서'] = view => {
  let month = null, loaded = false, closed = false;
  view.innerHTML = '<div class="sao_head_menu"><button id="print">인쇄</button></div>' +
    '<div class="fakebutton">신고대상 자동필터</div><div class="LS_date_day_bx" style="display:none"><table><tr></tr></table></div>' +
    '<div class="WSC_LUXTooltip"><button class="WSC_LUXButton">도움말</button></div>' +
    '<div class="WSC_LUXTooltip"><button class="WSC_LUXButton">삭제 후 재작성</button></div>' +
    '<div class="WSC_LUXTooltip"><button class="WSC_LUXButton">마감</button></div>' +
    '<p id="state"></p><div id="rows"></div>' +
    '<div id="SAOboxChildren">지급명세</div><div id="SAOboxChildren">소득자</div><div id="SAOboxChildren">오류</div><div id="buttons"></div>';
  const state = view.querySelector('#state'), box = view.querySelectorAll('#SAOboxChildren')[2];
  view.querySelector('#print').onclick = () => window.print();
  const picker = view.querySelector('.LS_date_day_bx');
  view.querySelector('.fakebutton').onclick = () => { picker.style.display = 'block'; };
  for (let m = 1; m <= 12; m++) {
    text(picker.querySelector('tr').appendChild(document.createElement('td')), m + '월').onclick = () => {
      month = document.querySelector('.ls_roundselect_btn').textContent + '-' + String(m).padStart(2, '0');
      picker.style.display = 'none';
      text(state, month + (filed.includes(month) ? ' 제출됨' : ''));
    };
  }
  function ask(question, then) {
    const dialog = view.appendChild(el('<div class="dialog"><p></p><button id="confirm">확인</button></div>'));
    text(dialog.firstChild, question);
    dialog.lastChild.onclick = () => { dialog.remove(); then(); };
  }
  const tips = view.querySelectorAll('.WSC_LUXTooltip button');
  tips[1].onclick = () => {
    if (!month || filed.includes(month)) return;
    ask(month + ' 자료를 삭제 후 다시 작성하시겠습니까?', () => {
      const g = (company.gani || {})[month] || {};
      view.querySelector('#rows').innerHTML = '';
      [month, month, g.count || 0, g.amount || 0, g.tax || 0, g.local || 0].forEach(v =>
        text(view.querySelector('#rows').appendChild(el('<div class="LS_ngh_input2"></div>')), String(v)));
      box.innerHTML = (company.errors || []).includes(month) ? '오류 <img src="data:," alt="오류">' : '오류';
      loaded = true;
    });
  };
  tips[2].onclick = () => { if (loaded) { closed = true; text(state, month + ' 마감'); } };
  ['저장', '삭제', '재계산', '전자파일', '미리보기', '신고하기'].forEach((name, i) => {
    const b = text(view.querySelector('#buttons').appendChild(document.createElement('button')), name);
    b.className = 'LUX_basic_btn SAOverConfirm basic';
    if (i === 5) b.onclick = () => {
      if (!closed) { text(state, '마감 후 신고하세요.'); return; }
      ask(month + ' 간이지급명세서를 신고하시겠습니까?', () =>
        fetch('/__smarta/file', {method: 'POST', body: JSON.stringify({uuid: company.uuid, month: month})})
          .then(() => { filed.push(month); text(state, month + ' 제출됨'); }));
    };
  });
};
