// Smart A's 원천세 views (stand-in): 사업소득관리 > 사업소득자료입력 (엑셀업로드 of the month's 더존 원천세 file),
// 세무신고관리 > 원천징수이행상황신고서 and 지방소득세특별징수납부서(신) (불러오기, 마감 / 마감해제). What they show
// comes from site_smarta_woncheon.py. A month dropdown opens its 연월 list below every other li of the page, starting where
// the page-wide li[21 + month] (first dropdown) and li[22 + month] (second) fall on that month of the 기수.
(() => {
  document.head.appendChild(el('<style>.fakeinput{display:inline-block;min-width:80px;margin:2px;padding:2px;border:1px solid #bbb}</style>'));
  // Four draggable dialogs of other screens come first; the fifth asks for the 마감.
  for (let i = 0; i < 5; i++) document.body.appendChild(el('<div class="_isDialog WSC_LUXDraggableDialog" style="display:none"></div>'));
  const closing = document.querySelectorAll('.WSC_LUXDraggableDialog')[4];
  const fmt = n => n.toLocaleString('en-US');
  function dialog(message, buttons, file) {  // buttons: [name, action(chosen file)]; each one closes the dialog
    const d = document.body.appendChild(el('<div class="_isDialog WSC_LUXDialog"><p></p></div>'));
    text(d.firstChild, message);
    const input = file ? d.appendChild(el('<input type="file">')) : null;
    buttons.forEach(([name, act]) => {
      text(d.appendChild(el('<button class="WSC_LUXButton"></button>')), name).onclick = () => {
        d.remove();
        if (act) act(input && input.files[0]);
      };
    });
  }
  function months(button, first) {
    document.querySelectorAll('.LUX_list').forEach(l => l.remove());
    const year = +document.querySelector('.ls_roundselect_btn').textContent;
    const list = document.body.appendChild(el('<ul class="LUX_list"></ul>'));
    for (let m = document.querySelectorAll('li').length - first; m <= 12; m++) {
      const d = new Date(year, m - 1, 1), v = d.getFullYear() + '-' + String(d.getMonth() + 1).padStart(2, '0');
      text(list.appendChild(document.createElement('li')), v).onclick = () => { button.textContent = v; list.remove(); };
    }
  }
  function woncheon(view, kind) {  // kind: income (사업소득자료입력), report (원천징수이행상황신고서), local (지방소득세)
    let month, pay, state = {}, loaded = false;
    view.innerHTML = '<div id="SearchMain"></div><div class="sao sao_fill_container"><div class="bar"></div><div class="sheet"></div></div>';
    const search = view.firstChild, bar = view.querySelector('.bar'), sheet = view.querySelector('.sheet');
    const picks = (kind === 'income' ? ['지급연월'] : ['귀속연월', '지급연월']).map((name, i) => {
      const item = search.appendChild(el('<div class="item"><label></label> <button class="WSC_LUXButton">선택</button></div>'));
      text(item.firstChild, name);
      item.lastChild.onclick = () => months(item.lastChild, 21 + i);
      return item.lastChild;
    });
    const post = (step, more) => fetch('/__smarta/woncheon', {method: 'POST', body: JSON.stringify(
        Object.assign({uuid: company.uuid, month: month, pay: pay, step: step}, more))}).then(r => r.json()).then(s => {
      state = s;
      if (s.error) dialog(s.error, [['확인']]);
      return s;
    });
    const done = kind === 'local' ? 'local' : 'closed';
    let close = null;
    function show() {  // the header's three fields, the month's figures once there are any, the 마감 button's state
      sheet.innerHTML = '';
      const values = [company.name, month, pay], s = state.summary;
      if (loaded && s && (kind !== 'local' || state.closed))
        values.push(kind === 'local' ? (state.closed === 'all' ? '사업장 전체' : '현재 사업장') : '사업소득',
                    s.count + '명', fmt(s.total), fmt(s.tax), fmt(s.local));
      values.forEach(v => text(sheet.appendChild(el('<span class="fakeinput ellipsis"></span>')), v));
      if (close) close.textContent = state[done] ? '마감해제' : '마감';
    }
    const button = (name, act) => { const b = text(bar.appendChild(el('<button class="WSC_LUXButton"></button>')), name); b.onclick = act; return b; };
    text(search.appendChild(el('<button class="LUX_basic_btn Default basic"></button>')), '조회').onclick = () => {
      month = picks[0].textContent; pay = picks[picks.length - 1].textContent; loaded = kind === 'income';
      post('view').then(show);
    };
    if (kind === 'income') {
      button('엑셀업로드', () => dialog('올릴 원천세 파일을 고르세요.', [['취소'], ['확인', f => {
        if (!f) return;
        const reader = new FileReader();  // the file's contents go up as base64
        reader.onload = () => post('upload', {file: f.name, data: reader.result.split(',')[1]}).then(show);
        reader.readAsDataURL(f);
      }]], true));
      return;
    }
    button('불러오기', () => dialog('신고서를 다시 불러오시겠습니까?', [['취소'], ['확인', () => { loaded = true; show(); }]]));
    close = button('마감', () => {
      if (close.textContent === '마감해제') {
        post(kind === 'local' ? 'local_reopen' : 'reopen').then(() => { show(); dialog('마감해제되었습니다.', [['확인']]); });
        return;
      }
      if (sheet.children.length <= 3) { dialog('불러오기 후 마감하세요.', [['확인']]); return; }
      closing.innerHTML = '<p>마감하시겠습니까?</p>';
      (kind === 'local' ? [['마감', true]] : [['마감', 'one'], ['사업장 전체 마감', 'all']]).forEach(([name, scope]) => {
        const b = text(closing.appendChild(el('<button class="LUX_basic_btn SAOverConfirm basic"></button>')), name);
        b.onclick = () => {
          closing.style.display = 'none';
          post(kind === 'local' ? 'local_close' : 'close', {scope: scope}).then(s => {
            show();
            if (!s.error) dialog('마감되었습니다.', [['확인']]);
          });
        };
      });
      closing.style.display = 'block';
    });
  }
  MENUS['사업소득관리']['사업소득자료입력'] = view => woncheon(view, 'income');
  MENUS['세무신고관리']['원천징수이행상황신고서'] = view => woncheon(view, 'report');
  MENUS['세무신고관리']['지방소득세특별징수납부서(신)'] = view => woncheon(view, 'local');
})();
