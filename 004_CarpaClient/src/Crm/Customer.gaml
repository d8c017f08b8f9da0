<Form>
  <HiddenField Name="id" DataField="id" />
  <HiddenField Name="type" />
  <HiddenField Name="contactID1" DataField="contactID1" />
  <HiddenField Name="contactID2" DataField="contactID2" />
  <HiddenField Name="todyDate" />
  <HiddenField Name="changed" />
  <VPanel Name="pContent" />
  <TextEdit Name="userCode" />
  <TextEdit Name="fullName" />
  <TextEdit Name="pyCode" />
  <NumberEdit Name="credit" />
  <NumberEdit Name="acceptSpan" />
  <NumberEdit Name="paySpan" />
  <DateEdit Name="createDate" />
  <NumberEdit Name="saleDiscount" />
  <NumberEdit Name="buyDiscount" />
  <XWSelectorEdit Name="areaname" />
  <MemoEdit Name="comment" DataField="comment" />
  <PageControl Name="pcMain" />
  <Button Name="__button1" Text="clearContact1" />
  <SelectorEdit Name="name1" />
  <TextEdit Name="sex1" />
  <DateEdit Name="birthday1" />
  <TextEdit Name="job1" />
  <TextEdit Name="call1" />
  <TextEdit Name="mail1" />
  <TextEdit Name="linktel1" />
  <TextEdit Name="mobile1" />
  <TextEdit Name="post1" />
  <TextEdit Name="address1" />
  <MemoEdit Name="comment1" />
  <Button Name="__button2" Text="clearContact2" />
  <SelectorEdit Name="name2" />
  <TextEdit Name="sex2" />
  <DateEdit Name="birthday2" />
  <TextEdit Name="job2" />
  <TextEdit Name="call2" />
  <TextEdit Name="mail2" />
  <TextEdit Name="linktel2" />
  <TextEdit Name="mobile2" />
  <TextEdit Name="post2" />
  <TextEdit Name="address2" />
  <MemoEdit Name="comment2" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btconfirm" Text="确定按键事件" />
  <Button Name="__button3" Text="doClose" />
</Form>
