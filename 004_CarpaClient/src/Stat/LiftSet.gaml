<Form>
  <HiddenField Name="hiddenSub" />
  <HiddenField Name="id" />
  <DropDownEdit Name="col" />
  <Button Name="__button1" Text="doAddCol" />
  <DropDownEdit Name="oper" />
  <Button Name="__button2" Text="doAddOper" />
  <NumberEdit Name="setConst" />
  <Button Name="__button3" Text="doAddConst" />
  <TextEdit Name="subName" />
  <MemoEdit Name="sub" />
  <Button Name="__button4" Text="doClear" />
  <Button Name="__button5" Text="doCheck" />
  <Button Name="__button6" Text="doConfirm" />
</Form>
