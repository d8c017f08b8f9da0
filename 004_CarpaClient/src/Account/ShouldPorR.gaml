<Form>
  <DropDownEdit Name="Filter" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="ShowList" />
  <Button Name="__button3" Text="CheckAccount" />
  <Button Name="__button4" Text="ShowDetail" />
  <RadioButtonList Name="SelectedMode" />
</Form>
