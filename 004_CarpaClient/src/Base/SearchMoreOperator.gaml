<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="絞込機能" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="確認ボタン処理機能" />
</Form>
