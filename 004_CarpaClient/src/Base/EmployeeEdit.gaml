<Form>
  <HiddenField Name="edParId" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="edAction" />
  <HiddenField Name="edRandom" />
  <PageControl Name="pageControl" />
  <TabPage Name="tabBaseinfo" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edPinyin" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="Stype" />
  <TextEdit Name="Team" />
  <NumberEdit Name="edMaxpre" />
  <NumberEdit Name="edTichengRate" />
  <Label Name="percent" />
  <NumberEdit Name="buyerMinvalue" />
  <NumberEdit Name="saleMinvalue" />
  <MemoEdit Name="edComment" />
  <TabPage Name="tabLinktype" />
  <VPanel Name="linktype" />
  <TextEdit Name="edMob" />
  <TextEdit Name="edTel" />
  <TextEdit Name="edTel2" />
  <TextEdit Name="edMail" />
  <TextEdit Name="edInformer" />
  <TextEdit Name="edPostcode" />
  <TextEdit Name="edAddress" />
  <TextEdit Name="edQQ" />
  <TextEdit Name="edMSN" />
  <TextEdit Name="edBlog" />
  <TextEdit Name="edmBlog" />
  <TabPage Name="tabDetails" />
  <VPanel Name="details" />
  <DropDownEdit Name="edSex" />
  <TextEdit Name="edNation" />
  <DateEdit Name="edBirthday" />
  <DateEdit Name="edJobTime" />
  <NumberEdit Name="edStature" />
  <NumberEdit Name="edWeight" />
  <TextEdit Name="edBlood" />
  <TextEdit Name="edHealth" />
  <TextEdit Name="edJob" />
  <TextEdit Name="edJob2" />
  <TextEdit Name="edCollege" />
  <TextEdit Name="edKnowledge" />
  <TextEdit Name="edSpeciality" />
  <TextEdit Name="edCom_Level" />
  <TextEdit Name="edFor_Language" />
  <TextEdit Name="edFor_Lan_Level" />
  <TextEdit Name="edNat_place" />
  <TextEdit Name="edPolitical" />
  <DropDownEdit Name="edMarriage" />
  <TextEdit Name="edFam_Status" />
  <TextEdit Name="edIdCard" />
  <TextEdit Name="edReg_Place" />
  <TabPage Name="tabPhotos" />
  <VPanel Name="photos" />
  <ImageViewer Name="imglist" />
  <Button Name="btnUpImg" Text="照片上传" />
  <Button Name="btnDelImg" Text="删除图片" />
  <TabPage Name="tbCostom" />
  <VPanel Name="vpCostom" />
  <VPanel Name="VpanelCostom" />
  <Button Name="btnAddCustom" Text="增加自定义属性" />
  <HSpacer Name="hsCustom" />
  <Button Name="btnOk" Text="doOk" />
</Form>
